<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRItemList" %>
<%@ Register TagPrefix="uc" TagName="HRItemList" Src="~/Hire/HireMgt/HRItemList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRItemList ID="HRItemList_1_1" runat="server" />
</asp:Content>
