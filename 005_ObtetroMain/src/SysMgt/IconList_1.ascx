<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_IconList_1" %>
<p><a href="IconMgt.aspx">添加图标</a></p>
<table class="List">
<tr><th>ID</th><th>类型</th><th>名称</th><th>图标文件</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtIcon.Rows) { %>
<tr><td><%= dr["IconID"] %></td><td><%= dr["IconType"] %></td><td><%= dr["IconName"] %></td><td><%= dr["IconFile"] %></td>
<td><a href="IconMgt.aspx?UpdateID=<%= dr["IconID"] %>">编辑</a>
<a href="IconMgt.aspx?DelID=<%= dr["IconID"] %>">删除</a></td></tr>
<% } %>
</table>
