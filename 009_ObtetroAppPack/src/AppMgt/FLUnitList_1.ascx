<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.AppMgt.AppMgt_FLUnitList_1" %>
<p><a href="FLItemList.aspx">链接组列表</a> <a href="FLUnitMgt.aspx?FLItemID=<%= FLItemID %>">添加链接</a></p>
<table class="List">
<tr><th>ID</th><th>链接名称</th><th>链接地址</th><th>打开</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtFLUnit.Rows) { %>
<tr>
<td><%= dr["FLUnitID"] %></td>
<td><%= dr["LinkName"] %><% if ((int)dr["IsDel"] != 0) { %> (已删除)<% } %></td>
<td><%= dr["LinkUrl"] %></td>
<td><%= GetTarget((byte)dr["TargetMode"]) %></td>
<td><%= dr["ListOrder"] %> <a href="FLUnitMgt.aspx?FLItemID=<%= FLItemID %>&UPOrdID=<%= dr["FLUnitID"] %>">上移</a> <a href="FLUnitMgt.aspx?FLItemID=<%= FLItemID %>&DNOrdID=<%= dr["FLUnitID"] %>">下移</a></td>
<td><a href="FLUnitMgt.aspx?FLItemID=<%= FLItemID %>&UpdateID=<%= dr["FLUnitID"] %>">编辑</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="FLUnitMgt.aspx?FLItemID=<%= FLItemID %>&PreDelID=<%= dr["FLUnitID"] %>">删除</a><% } else { %><a href="FLUnitMgt.aspx?FLItemID=<%= FLItemID %>&NoDelID=<%= dr["FLUnitID"] %>">恢复</a> <a href="FLUnitMgt.aspx?FLItemID=<%= FLItemID %>&DelID=<%= dr["FLUnitID"] %>">彻底删除</a><% } %></td>
</tr>
<% } %>
</table>
