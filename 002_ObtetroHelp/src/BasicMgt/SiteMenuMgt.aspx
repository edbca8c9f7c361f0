<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.BasicMgt.BasicMgt_SiteMenuMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuMgt" Src="~/Help/BasicMgt/SiteMenuMgt.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuMgt ID="SiteMenuMgt_1_1" runat="server" />
</asp:Content>
