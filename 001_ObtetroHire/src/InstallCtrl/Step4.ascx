<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.InstallCtrl.InstallCtrl_Step4" %>
<h3>数据库</h3>
<table>
<tr><td>数据库服务器</td><td><asp:TextBox ID="txtSqlIP" runat="server" /></td></tr>
<tr><td>数据库名</td><td><asp:TextBox ID="txtDataBase" runat="server" /></td></tr>
<tr><td>用户名</td><td><asp:TextBox ID="txtSqlUser" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtSqlPass" runat="server" TextMode="Password" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="下一步" OnClick="btnSend_Click" />
