<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.BasicMgt.BasicMgt_SiteMenuItem_1" %>
<p><a href="SiteMenuList.aspx">菜单列表</a></p>
<h4>网站地图</h4>
<table class="List">
<% foreach (System.Data.DataRow dr in dtSMItem.Rows) { %>
<tr><td><input type="checkbox" name="SMItemID" value="<%= dr["SMItemID"] %>" /></td><td><%= dr["ItemName"] %></td></tr>
<% } %>
</table>
<h4>友情链接</h4>
<table class="List">
<% foreach (System.Data.DataRow dr in dtFLItem.Rows) { %>
<tr><td><input type="checkbox" name="FLItemID" value="<%= dr["FLItemID"] %>" /></td><td><%= dr["ItemName"] %></td></tr>
<% } %>
</table>
<input type="submit" name="btnAdd" value="添加到菜单" />
<h4>菜单</h4>
<table class="List">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<tr><td><%= dr["MenuName"] %></td><td><%= dr["LinkUrl"] %></td></tr>
<% } %>
</table>
