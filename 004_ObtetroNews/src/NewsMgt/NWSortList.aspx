<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWSortList" %>
<%@ Register TagPrefix="uc" TagName="NWSortList" Src="~/News/NewsMgt/NWSortList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:NWSortList ID="NWSortList_1_1" runat="server" />
</asp:Content>
