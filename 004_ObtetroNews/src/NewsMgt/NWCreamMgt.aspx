<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWCreamMgt" %>
<%@ Register TagPrefix="uc" TagName="NWCreamMgt" Src="~/News/NewsMgt/NWCreamMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:NWCreamMgt ID="NWCreamMgt_1_1" runat="server" />
</asp:Content>
