<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_SiteMenuItem_1" %>
<h3>把新闻分类添加到站点菜单</h3>
<%= GetNWSort(0) %>
<input type="submit" name="btnAdd" value="添加到菜单" />
<h3>站点菜单</h3>
<table class="List">
<tr><th>ID</th><th>菜单名称</th><th>链接</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<tr><td><%= dr["SiteMenuID"] %></td><td><%= dr["MenuName"] %></td><td><%= dr["LinkUrl"] %></td></tr>
<% } %>
</table>
