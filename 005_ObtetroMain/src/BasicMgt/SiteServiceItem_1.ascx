<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteServiceItem_1" %>
<table class="List">
<tr><th>ID</th><th>服务名称</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteService.Rows) { %>
<tr><td><%= dr["SiteServiceID"] %></td><td><%= dr["ServiceName"] %></td><td><%= dr["IsOpen"].ToString() == "1" ? "开启" : "关闭" %></td>
<td><% if (dr["IsOpen"].ToString() == "1") { %><a href="SiteServiceItem.aspx?CID=<%= dr["SiteServiceID"] %>">关闭</a><% } else { %><a href="SiteServiceItem.aspx?OID=<%= dr["SiteServiceID"] %>">开启</a><% } %></td></tr>
<% } %>
</table>
