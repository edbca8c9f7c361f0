<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRResumeMgt" %>
<%@ Register TagPrefix="uc" TagName="HRResumeMgt" Src="~/Hire/HireMgt/HRResumeMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRResumeMgt ID="HRResumeMgt_1_1" runat="server" />
</asp:Content>
