<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.AppMgt.AppMgt_SMItemList_1" %>
<p><a href="SMItemMgt.aspx">添加地图</a></p>
<table class="List">
<tr><th>ID</th><th>地图名称</th><th>说明</th><th>排列</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSMItem.Rows) { %>
<tr>
<td><%= dr["SMItemID"] %></td>
<td><a href="SMSortList.aspx?SMItemID=<%= dr["SMItemID"] %>"><%= dr["ItemName"] %></a><% if ((int)dr["IsDel"] != 0) { %> (已删除)<% } %></td>
<td><%= dr["ItemInfo"] %></td>
<td><%= GetSortStyleName((byte)dr["SortStyle"]) %></td>
<td><%= dr["ListOrder"] %> <a href="SMItemMgt.aspx?UPOrdID=<%= dr["SMItemID"] %>">上移</a> <a href="SMItemMgt.aspx?DNOrdID=<%= dr["SMItemID"] %>">下移</a></td>
<td><a href="SMItemMgt.aspx?UpdateID=<%= dr["SMItemID"] %>">编辑</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="SMItemMgt.aspx?PreDelID=<%= dr["SMItemID"] %>">删除</a><% } else { %><a href="SMItemMgt.aspx?NoDelID=<%= dr["SMItemID"] %>">恢复</a> <a href="SMItemMgt.aspx?DelID=<%= dr["SMItemID"] %>">彻底删除</a><% } %>
<a href="/AppPack/Service/SiteMap.aspx?SMItemID=<%= dr["SMItemID"] %>">查看</a></td>
</tr>
<% } %>
</table>
