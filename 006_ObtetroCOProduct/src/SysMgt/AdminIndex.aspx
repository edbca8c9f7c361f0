<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.SysMgt.SysMgt_AdminIndex" %>
<%@ Register TagPrefix="uc" TagName="AdminIndex" Src="~/COProduct/SysMgt/AdminIndex_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:AdminIndex ID="AdminIndex_1_1" runat="server" />
</asp:Content>
