<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SqlDataMgt_1" %>
<p><asp:Button ID="btnBackUp" runat="server" Text="备份数据库" OnClick="btnBackUp_Click" /></p>
<table class="List">
<tr><th>备份文件</th><th>时间</th><th>大小(MB)</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSqlBackFile.Rows) { string name = dr["SqlName"].ToString(); %>
<tr><td><%= name %></td><td><%= dr["SqlTime"] %></td><td><%= GetSize((int)dr["SqlSize"]) %></td>
<td><a href="SqlDataMgt.aspx?DownID=<%= Server.UrlEncode(name) %>">下载</a>
<a href="SqlDataMgt.aspx?ReID=<%= Server.UrlEncode(name) %>">恢复</a>
<a href="SqlDataMgt.aspx?DelID=<%= Server.UrlEncode(name) %>">删除</a></td></tr>
<% } %>
</table>
