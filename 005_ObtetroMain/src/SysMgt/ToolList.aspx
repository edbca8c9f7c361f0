<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolList" %>
<%@ Register TagPrefix="uc" TagName="ToolList" Src="~/Main/SysMgt/ToolList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ToolList ID="ToolList_1_1" runat="server" />
</asp:Content>
