<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteServiceList_1" %>
<p><a href="SiteServiceMgt.aspx">添加服务</a> <a href="SiteServiceItem.aspx">开启/关闭服务</a></p>
<table class="List">
<tr><th>ID</th><th>服务名称</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteService.Rows) { %>
<tr><td><%= dr["SiteServiceID"] %></td><td><%= dr["ServiceName"] %></td><td><%= GetOpenName((byte)dr["IsOpen"]) %></td>
<td><a href="SiteServiceMgt.aspx?UpdateID=<%= dr["SiteServiceID"] %>">编辑</a> <a href="SiteServiceMgt.aspx?DelID=<%= dr["SiteServiceID"] %>">删除</a></td></tr>
<% } %>
</table>
