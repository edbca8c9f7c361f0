<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWSortMgt" %>
<%@ Register TagPrefix="uc" TagName="NWSortMgt" Src="~/News/NewsMgt/NWSortMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:NWSortMgt ID="NWSortMgt_1_1" runat="server" />
</asp:Content>
