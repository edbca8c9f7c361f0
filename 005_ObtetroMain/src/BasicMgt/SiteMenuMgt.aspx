<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteMenuMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuMgt" Src="~/Main/BasicMgt/SiteMenuMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuMgt ID="SiteMenuMgt_1_1" runat="server" />
</asp:Content>
