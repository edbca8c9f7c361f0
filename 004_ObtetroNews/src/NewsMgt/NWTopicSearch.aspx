<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWTopicSearch" %>
<%@ Register TagPrefix="uc" TagName="NWTopicSearch" Src="~/News/NewsMgt/NWTopicSearch_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:NWTopicSearch ID="NWTopicSearch_1_1" runat="server" />
</asp:Content>
