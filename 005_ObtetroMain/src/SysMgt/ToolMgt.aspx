<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolMgt" %>
<%@ Register TagPrefix="uc" TagName="ToolMgt" Src="~/Main/SysMgt/ToolMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ToolMgt ID="ToolMgt_1" runat="server" />
</asp:Content>
