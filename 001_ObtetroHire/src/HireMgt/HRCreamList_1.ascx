<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRCreamList_1" %>
<p><a href="HRItemList.aspx">返回项目</a></p>
<table class="List">
<tr><th>ID</th><th>职位</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHRCream.Rows) { %>
<tr><td><%= dr["HRCreamID"] %></td><td><a href="HRPositionView.aspx?HRPositionID=<%= dr["HRPositionID"] %>"><%= dr["PositionName"] %></a></td><td><%= dr["ListOrder"] %></td>
<td><a href="HRCreamMgt.aspx?UpdateID=<%= dr["HRCreamID"] %>">编辑</a>
<a href="HRCreamMgt.aspx?UPOrdID=<%= dr["HRCreamID"] %>">上移</a>
<a href="HRCreamMgt.aspx?DNOrdID=<%= dr["HRCreamID"] %>">下移</a>
<a href="HRCreamMgt.aspx?HRTypeID=<%= dr["HRTypeID"] %>&amp;DelID=<%= dr["HRCreamID"] %>">取消推荐</a></td></tr>
<% } %>
</table>
