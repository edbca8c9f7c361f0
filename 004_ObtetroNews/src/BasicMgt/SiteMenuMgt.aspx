<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_SiteMenuMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuMgt" Src="~/News/BasicMgt/SiteMenuMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuMgt ID="SiteMenuMgt_1_1" runat="server" />
</asp:Content>
