<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_ModelStyleList_1" %>
<p><a href="ModelStyleMgt.aspx">添加样式</a></p>
<table class="List">
<tr><th>ID</th><th>编号</th><th>图标</th><th>字段</th><th>代码</th><th colspan="2">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtModelStyle.Rows) { %>
<tr><td><%= dr["ModelStyleID"] %></td><td><%= dr["StyleNo"] %></td><td><img src="/News/StyleIcon/<%= dr["StyleNo"] %>.gif" alt="" /></td><td><%= dr["TableColumn"] %></td><td><%= HttpUtility.HtmlEncode(dr["StyleCode"].ToString()) %></td>
<td><a href="ModelStyleMgt.aspx?UpdateID=<%= dr["ModelStyleID"] %>">修改</a></td><td><a href="ModelStyleMgt.aspx?DelID=<%= dr["ModelStyleID"] %>">删除</a></td></tr>
<% } %>
</table>
