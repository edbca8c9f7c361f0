<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_FullTextMgt" %>
<%@ Register TagPrefix="uc" TagName="FullTextMgt" Src="~/News/BasicMgt/FullTextMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:FullTextMgt ID="FullTextMgt_1_1" runat="server" />
</asp:Content>
