<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.BasicMgt.BasicMgt_SiteMenuItem_1" %>
<h4>帮助分类</h4>
<table>
<% foreach (System.Data.DataRow dr in dtHPSort.Rows) { %>
<tr><td><input type="checkbox" name="HPSortID" value="<%= dr["HPSortID"] %>" /></td><td><%= dr["SortName"] %></td></tr>
<% } %>
</table>
<input type="submit" name="btnAddMenu" value="添加到菜单" />
<h4>站点菜单</h4>
<table>
<tr><th>名称</th><th>链接</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<tr><td><%= dr["MenuName"] %></td><td><%= dr["LinkUrl"] %></td><td><a href="SiteMenuMgt.aspx?UpdateID=<%= dr["SiteMenuID"] %>">修改</a></td></tr>
<% } %>
</table>
