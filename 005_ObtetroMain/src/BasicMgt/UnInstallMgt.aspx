<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UnInstallMgt" %>
<%@ Register TagPrefix="uc" TagName="UnInstallMgt" Src="~/Main/BasicMgt/UnInstallMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UnInstallMgt ID="UnInstallMgt_1_1" runat="server" />
</asp:Content>
