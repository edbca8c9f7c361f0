<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.LicenseMgt.LicenseMgt_LicenseList" %>
<%@ Register TagPrefix="uc" TagName="LicenseList" Src="~/Main/LicenseMgt/LicenseList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:LicenseList ID="LicenseList_1_1" runat="server" />
</asp:Content>
