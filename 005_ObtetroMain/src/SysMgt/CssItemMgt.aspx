<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemMgt" %>
<%@ Register TagPrefix="uc" TagName="CssItemMgt" Src="~/Main/SysMgt/CssItemMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:CssItemMgt ID="CssItemMgt_1_1" runat="server" />
</asp:Content>
