<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_SiteMenuItem" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuItem" Src="~/News/BasicMgt/SiteMenuItem_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuItem ID="SiteMenuItem_1_1" runat="server" />
</asp:Content>
