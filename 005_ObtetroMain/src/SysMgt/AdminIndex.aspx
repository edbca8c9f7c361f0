<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_AdminIndex" %>
<%@ Register TagPrefix="uc" TagName="AdminIndex" Src="~/Main/SysMgt/AdminIndex_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:AdminIndex ID="AdminIndex_1_1" runat="server" />
</asp:Content>
