<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.InstallCtrl.InstallCtrl_Step5" %>
<h3>管理员</h3>
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox ID="txtRePass" runat="server" TextMode="Password" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="下一步" OnClick="btnSend_Click" />
