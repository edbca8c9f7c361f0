<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRPositionMgt" %>
<%@ Register TagPrefix="uc" TagName="HRPositionMgt" Src="~/Hire/HireMgt/HRPositionMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRPositionMgt ID="HRPositionMgt_1_1" runat="server" />
</asp:Content>
