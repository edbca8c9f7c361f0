<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerToolTypeMgt" %>
<%@ Register TagPrefix="uc" TagName="UserPowerToolTypeMgt" Src="~/Main/BasicMgt/UserPowerToolTypeMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserPowerToolTypeMgt ID="UserPowerToolTypeMgt_1" runat="server" />
</asp:Content>
