<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_SiteMenuItem_1" %>
<p>选择招聘项目，加入站点菜单：</p>
<table class="List">
<tr><th></th><th>ID</th><th>招聘项目</th></tr>
<% foreach (System.Data.DataRow dr in dtHRItem.Rows) { %>
<tr><td><input type="checkbox" name="HRItemID" value="<%= dr["HRItemID"] %>" /></td><td><%= dr["HRItemID"] %></td><td><%= dr["ItemName"] %></td></tr>
<% } %>
</table>
<input type="submit" name="btnMenuAdd" value="加入菜单" />
<p><a href="SiteMenuMgt.aspx">添加菜单</a> <a href="SiteMenuList.aspx">菜单列表</a></p>
<h5>站点菜单</h5>
<table class="List">
<tr><th>ID</th><th>菜单名称</th><th>链接</th><th>排序</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<tr><td><%= dr["SiteMenuID"] %></td><td><%= dr["MenuName"] %></td><td><%= dr["LinkUrl"] %></td><td><%= dr["ListOrder"] %></td></tr>
<% } %>
</table>
