<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.HPMgt.HPMgt_HPCreamList_1" %>
<p><a href="HPArticleList.aspx?HPSortID=<%= HPSortID %>">文章列表</a></p>
<table class="HPCreamList">
<tr><th>编号</th><th>文章</th><th>排序</th><th>调整</th><th colspan="2">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHPCream.Rows) { int id = (int)dr["HPCreamID"]; %>
<tr>
<td><%= id %></td>
<td><a href="/Help/Topic/HelpView.aspx?A=<%= dr["HPArticleID"] %>"><%= GetCaption((int)dr["HPArticleID"]) %></a></td>
<td><%= dr["ListOrder"] %></td>
<td><a href="HPCreamMgt.aspx?HPSortID=<%= HPSortID %>&UPOrdID=<%= id %>">上移</a> <a href="HPCreamMgt.aspx?HPSortID=<%= HPSortID %>&DNOrdID=<%= id %>">下移</a></td>
<td><a href="HPCreamMgt.aspx?HPSortID=<%= HPSortID %>&UpdateID=<%= id %>">修改</a></td>
<td><a href="HPCreamMgt.aspx?HPSortID=<%= HPSortID %>&DelIDs=<%= id %>,">删除</a></td>
</tr>
<% } %>
</table>
