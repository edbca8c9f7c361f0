<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.InstallCtrl.InstallCtrl_Step3" %>
<h3>安装的程序</h3>
<table>
<tr><th>名称</th><th>标识</th><th>版本</th><th>文件</th></tr>
<% foreach (System.Data.DataRow dr in dtProg.Rows) { %>
<tr><td><%= dr["ProgName"] %></td><td><%= dr["ProgSoft"] %></td><td><%= dr["ProgVer"] %></td><td><%= dr["ProgFile"] %></td></tr>
<% } %>
</table>
<asp:Button ID="btnSend" runat="server" Text="下一步" OnClick="btnSend_Click" />
