<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRResumeList" %>
<%@ Register TagPrefix="uc" TagName="HRResumeList" Src="~/Hire/HireMgt/HRResumeList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:HRResumeList ID="HRResumeList_1_1" runat="server" />
</asp:Content>
