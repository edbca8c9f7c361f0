<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPCreamList_1" %>
<p><a href="COPItemList.aspx?COPSortID=<%= COPSortID %>">产品列表</a></p>
<table class="CreamList">
<tr><th>推荐产品</th><th>分类</th><th>排序</th><th>移动</th><th colspan="2">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtCOPCream.Rows) { %>
<tr>
<td><a href="/COProduct/Product/COPItemView.aspx?I=<%= dr["COPItemID"] %>"><%= GetPDName((int)dr["COPItemID"]) %></a></td>
<td><%= GetSortNameForPath(dr["SortPath"].ToString()) %></td>
<td><%= dr["ListOrder"] %></td>
<td><a href="COPCreamMgt.aspx?COPSortID=<%= COPSortID %>&amp;UPOrdID=<%= dr["COPCreamID"] %>">上移</a> <a href="COPCreamMgt.aspx?COPSortID=<%= COPSortID %>&amp;DNOrdID=<%= dr["COPCreamID"] %>">下移</a></td>
<td><a href="COPCreamMgt.aspx?COPSortID=<%= COPSortID %>&amp;UpdateID=<%= dr["COPCreamID"] %>">修改</a></td>
<td><a href="COPCreamMgt.aspx?COPSortID=<%= COPSortID %>&amp;DelIDs=<%= dr["COPCreamID"] %>,">删除</a></td>
</tr>
<% } %>
</table>
