<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.SysMgt.SysMgt_AdminIndex" %>
<%@ Register TagPrefix="uc" TagName="AdminIndex" Src="~/News/SysMgt/AdminIndex_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:AdminIndex ID="AdminIndex_1_1" runat="server" />
</asp:Content>
