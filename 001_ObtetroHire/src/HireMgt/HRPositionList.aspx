<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRPositionList" %>
<%@ Register TagPrefix="uc" TagName="HRPositionList" Src="~/Hire/HireMgt/HRPositionList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRPositionList ID="HRPositionList_1_1" runat="server" />
</asp:Content>
