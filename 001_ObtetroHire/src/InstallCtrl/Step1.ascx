<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.InstallCtrl.InstallCtrl_Step1" %>
<h3>环境检查</h3>
<table>
<tr><td>数据库支持</td><td><%= IsSql == 1 ? "通过" : "未通过" %></td></tr>
<tr><td>操作系统</td><td><%= IsOS == 1 ? "通过" : "未通过" %></td></tr>
<tr><td>目录写入权限</td><td><%= IsPower == 1 ? "通过" : "未通过" %></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="下一步" Enabled="false" OnClick="btnSend_Click" />
