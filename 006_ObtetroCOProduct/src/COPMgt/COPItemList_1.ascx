<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPItemList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/COProduct/SiteGeneral/PageSet.ascx" %>
<p><a href="COPItemMgt.aspx?COPSortID=<%= COPSortID %>">添加产品</a> <a href="COPCreamList.aspx?COPSortID=<%= COPSortID %>">推荐列表</a></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="ItemList">
<tr><th>产品名称</th><th>分类</th><th>价格</th><th>日期</th><th colspan="4">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtCOPItem.Rows) { int id = (int)dr["COPItemID"]; bool del = (int)dr["IsDel"] != 0; %>
<tr<%= del ? " class=\"del\"" : "" %>>
<td><a href="/COProduct/Product/COPItemView.aspx?I=<%= id %>"><%= dr["PDName"] %></a></td>
<td><%= GetSortNameForPath(dr["SortPath"].ToString()) %></td>
<td><%= dr["Price"] %></td>
<td><%= ((DateTime)dr["PDDate"]).ToString("yyyy-MM-dd") %></td>
<td><a href="COPItemMgt.aspx?COPSortID=<%= COPSortID %>&amp;UpdateID=<%= id %>">修改</a></td>
<td><% if (IsCream(id) == 0) { %><a href="COPCreamMgt.aspx?COPSortID=<%= COPSortID %>&amp;COPItemID=<%= id %>">推荐</a><% } else { %><a href="COPCreamMgt.aspx?COPSortID=<%= COPSortID %>&amp;DelID=<%= GetCOPCream(id) %>">取消推荐</a><% } %></td>
<td><% if (!del) { %><a href="COPItemMgt.aspx?COPSortID=<%= COPSortID %>&amp;PreDelID=<%= id %>">预删</a><% } else { %><a href="COPItemMgt.aspx?COPSortID=<%= COPSortID %>&amp;NoDelID=<%= id %>">恢复</a><% } %></td>
<td><a href="COPItemMgt.aspx?COPSortID=<%= COPSortID %>&amp;DelID=<%= id %>">删除</a></td>
</tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
