<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolTypeMgt" %>
<%@ Register TagPrefix="uc" TagName="ToolTypeMgt" Src="~/Main/SysMgt/ToolTypeMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ToolTypeMgt ID="ToolTypeMgt_1_1" runat="server" />
</asp:Content>
