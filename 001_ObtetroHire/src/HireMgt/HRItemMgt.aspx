<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRItemMgt" %>
<%@ Register TagPrefix="uc" TagName="HRItemMgt" Src="~/Hire/HireMgt/HRItemMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRItemMgt ID="HRItemMgt_1_1" runat="server" />
</asp:Content>
