<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRCreamMgt" %>
<%@ Register TagPrefix="uc" TagName="HRCreamMgt" Src="~/Hire/HireMgt/HRCreamMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRCreamMgt ID="HRCreamMgt_1_1" runat="server" />
</asp:Content>
