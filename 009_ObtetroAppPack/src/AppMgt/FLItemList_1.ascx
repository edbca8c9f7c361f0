<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.AppMgt.AppMgt_FLItemList_1" %>
<p><a href="FLItemMgt.aspx">添加链接组</a></p>
<table class="List">
<tr><th>ID</th><th>链接组</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtFLItem.Rows) { %>
<tr>
<td><%= dr["FLItemID"] %></td>
<td><a href="FLUnitList.aspx?FLItemID=<%= dr["FLItemID"] %>"><%= dr["ItemName"] %></a><% if ((int)dr["IsDel"] != 0) { %> (已删除)<% } %></td>
<td><%= dr["ListOrder"] %> <a href="FLItemMgt.aspx?UPOrdID=<%= dr["FLItemID"] %>">上移</a> <a href="FLItemMgt.aspx?DNOrdID=<%= dr["FLItemID"] %>">下移</a></td>
<td><a href="FLItemMgt.aspx?UpdateID=<%= dr["FLItemID"] %>">编辑</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="FLItemMgt.aspx?PreDelID=<%= dr["FLItemID"] %>">删除</a><% } else { %><a href="FLItemMgt.aspx?NoDelID=<%= dr["FLItemID"] %>">恢复</a> <a href="FLItemMgt.aspx?DelID=<%= dr["FLItemID"] %>">彻底删除</a><% } %>
<a href="/AppPack/Service/FriendLink.aspx?FLItemID=<%= dr["FLItemID"] %>">查看</a></td>
</tr>
<% } %>
</table>
