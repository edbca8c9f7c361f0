<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_AdminIndex" %>
<%@ Register TagPrefix="uc" TagName="AdminIndex" Src="~/Hire/HireMgt/AdminIndex_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:AdminIndex ID="AdminIndex_1_1" runat="server" />
</asp:Content>
