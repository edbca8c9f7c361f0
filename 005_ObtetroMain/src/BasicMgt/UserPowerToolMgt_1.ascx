<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerToolMgt_1" %>
<p>权限：<asp:Label ID="lblUserPowerID" runat="server" /> 功能分类：<asp:Label ID="lblToolTypeID" runat="server" />
<a href="UserPowerToolTypeMgt.aspx?UserPowerID=<%= Request.QueryString["UserPowerID"] %>">返回功能分类</a></p>
<asp:CheckBoxList ID="cblToolID" runat="server" RepeatColumns="4" />
<asp:Button ID="btnSend" runat="server" Text="保存" OnClick="btnSend_Click" />
