<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemList" %>
<%@ Register TagPrefix="uc" TagName="CssItemList" Src="~/Main/SysMgt/CssItemList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:CssItemList ID="CssItemList_1_1" runat="server" />
</asp:Content>
