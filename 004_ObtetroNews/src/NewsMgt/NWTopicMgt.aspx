<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWTopicMgt" %>
<%@ Register TagPrefix="uc" TagName="NWTopicMgt" Src="~/News/NewsMgt/NWTopicMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:NWTopicMgt ID="NWTopicMgt_1_1" runat="server" />
</asp:Content>
