<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_SiteMenuMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuMgt" Src="~/Hire/BasicMgt/SiteMenuMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:SiteMenuMgt ID="SiteMenuMgt_1_1" runat="server" />
</asp:Content>
