<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.BasicMgt.BasicMgt_ModelStyleList_1" %>
<p><a href="ModelStyleMgt.aspx">添加样式</a></p>
<table>
<tr><th>编号</th><th>样式号</th><th>字段</th><th>代码</th><th colspan="2">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtModelStyle.Rows) { %>
<tr><td><%= dr["ModelStyleID"] %></td><td><%= dr["StyleNo"] %></td><td><%= dr["TableColumn"] %></td><td><%= Server.HtmlEncode(dr["StyleCode"].ToString()) %></td>
<td><a href="ModelStyleMgt.aspx?UpdateID=<%= dr["ModelStyleID"] %>">修改</a></td><td><a href="ModelStyleMgt.aspx?DelID=<%= dr["ModelStyleID"] %>">删除</a></td></tr>
<% } %>
</table>
