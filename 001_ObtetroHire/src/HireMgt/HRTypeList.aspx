<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRTypeList" %>
<%@ Register TagPrefix="uc" TagName="HRTypeList" Src="~/Hire/HireMgt/HRTypeList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRTypeList ID="HRTypeList_1_1" runat="server" />
</asp:Content>
