<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.LicenseMgt.LicenseMgt_LicenseView" %>
<%@ Register TagPrefix="uc" TagName="LicenseView" Src="~/Main/LicenseMgt/LicenseView_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:LicenseView ID="LicenseView_1_1" runat="server" />
</asp:Content>
