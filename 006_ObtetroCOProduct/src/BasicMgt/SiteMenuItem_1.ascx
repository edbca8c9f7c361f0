<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.BasicMgt.BasicMgt_SiteMenuItem_1" %>
<h3>选择产品分类加入站点菜单</h3>
<%= GetCDSort(0) %>
<input type="submit" name="btnAddMenu" value="加入菜单" />
<h3>现有菜单</h3>
<table class="SiteMenu">
<tr><th>菜单</th><th>链接</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<tr><td><a href="SiteMenuMgt.aspx?UpdateID=<%= dr["SiteMenuID"] %>"><%= dr["MenuName"] %></a></td><td><%= dr["LinkUrl"] %></td></tr>
<% } %>
</table>
