<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteSkinList" %>
<%@ Register TagPrefix="uc" TagName="SiteSkinList" Src="~/Main/SysMgt/SiteSkinList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteSkinList ID="SiteSkinList_1_1" runat="server" />
</asp:Content>
