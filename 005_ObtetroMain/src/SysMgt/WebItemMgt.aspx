<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_WebItemMgt" %>
<%@ Register TagPrefix="uc" TagName="WebItemMgt" Src="~/Main/SysMgt/WebItemMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:WebItemMgt ID="WebItemMgt_1_1" runat="server" />
</asp:Content>
