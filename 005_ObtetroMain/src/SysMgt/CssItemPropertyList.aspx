<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemPropertyList" %>
<%@ Register TagPrefix="uc" TagName="CssItemPropertyList" Src="~/Main/SysMgt/CssItemPropertyList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:CssItemPropertyList ID="CssItemPropertyList_1_1" runat="server" />
</asp:Content>
