<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWTopicList" %>
<%@ Register TagPrefix="uc" TagName="NWTopicList" Src="~/News/NewsMgt/NWTopicList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:NWTopicList ID="NWTopicList_1_1" runat="server" />
</asp:Content>
