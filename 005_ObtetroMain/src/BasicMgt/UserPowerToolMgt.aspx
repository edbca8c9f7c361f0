<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerToolMgt" %>
<%@ Register TagPrefix="uc" TagName="UserPowerToolMgt" Src="~/Main/BasicMgt/UserPowerToolMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserPowerToolMgt ID="UserPowerToolMgt_1_1" runat="server" />
</asp:Content>
