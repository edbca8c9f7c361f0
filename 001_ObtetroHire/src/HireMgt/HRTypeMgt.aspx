<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRTypeMgt" %>
<%@ Register TagPrefix="uc" TagName="HRTypeMgt" Src="~/Hire/HireMgt/HRTypeMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRTypeMgt ID="HRTypeMgt_1_1" runat="server" />
</asp:Content>
