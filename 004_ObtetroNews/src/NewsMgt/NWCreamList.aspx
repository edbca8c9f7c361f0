<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWCreamList" %>
<%@ Register TagPrefix="uc" TagName="NWCreamList" Src="~/News/NewsMgt/NWCreamList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:NWCreamList ID="NWCreamList_1_1" runat="server" />
</asp:Content>
