<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserInfoView_1" %>
<table class="Form">
<tr><td>用户名</td><td><%= UserName %></td></tr>
<tr><td>密码</td><td><%= EPassword %></td></tr>
<tr><td>Email</td><td><%= Email %></td></tr>
<tr><td>权限</td><td><asp:DropDownList ID="ddlUserPower" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="修改权限" OnClick="btnSend_Click" /></td></tr>
</table>
