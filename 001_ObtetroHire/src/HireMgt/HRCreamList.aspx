<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRCreamList" %>
<%@ Register TagPrefix="uc" TagName="HRCreamList" Src="~/Hire/HireMgt/HRCreamList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRCreamList ID="HRCreamList_1_1" runat="server" />
</asp:Content>
