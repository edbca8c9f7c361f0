<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.AppPack.SysMgt.SysMgt_AdminIndex" %>
<%@ Register TagPrefix="uc" TagName="AdminIndex" Src="~/AppPack/SysMgt/AdminIndex_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:AdminIndex ID="AdminIndex_1_1" runat="server" />
</asp:Content>
