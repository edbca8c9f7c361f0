<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWCreamList_1" %>
<p><a href="NWTopicList.aspx?NWSortID=<%= NWSortID %>">新闻列表</a></p>
<table class="CreamList">
<tr><th>编号</th><th>新闻</th><th>分类</th><th>排序</th><th colspan="2">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtNWCream.Rows) { int id = (int)dr["NWCreamID"]; %>
<tr>
<td><%= id %></td>
<td><%= GetNWName((int)dr["NWTopicID"]) %></td>
<td><%= GetSortNameForPath(dr["SortPath"].ToString()) %></td>
<td><%= dr["ListOrder"] %> <a href="NWCreamMgt.aspx?NWSortID=<%= NWSortID %>&UPOrdID=<%= id %>">上移</a> <a href="NWCreamMgt.aspx?NWSortID=<%= NWSortID %>&DNOrdID=<%= id %>">下移</a></td>
<td><a href="NWCreamMgt.aspx?NWSortID=<%= NWSortID %>&UpdateID=<%= id %>">修改</a></td>
<td><a href="NWCreamMgt.aspx?NWSortID=<%= NWSortID %>&DelIDs=<%= id %>,">删除</a></td>
</tr>
<% } %>
</table>
