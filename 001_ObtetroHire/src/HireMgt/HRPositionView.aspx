<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRPositionView" %>
<%@ Register TagPrefix="uc" TagName="HRPositionView" Src="~/Hire/HireMgt/HRPositionView_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRPositionView ID="HRPositionView_1_1" runat="server" />
</asp:Content>
