<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.SysMgt.SysMgt_AdminIndex" %>
<%@ Register TagPrefix="uc" TagName="AdminIndex" Src="~/Help/SysMgt/AdminIndex_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:AdminIndex ID="AdminIndex_1_1" runat="server" />
</asp:Content>
