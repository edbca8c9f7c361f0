<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolTypeList" %>
<%@ Register TagPrefix="uc" TagName="ToolTypeList" Src="~/Main/SysMgt/ToolTypeList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ToolTypeList ID="ToolTypeList_1_1" runat="server" />
</asp:Content>
