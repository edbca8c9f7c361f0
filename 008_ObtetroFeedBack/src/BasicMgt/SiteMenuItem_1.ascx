<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.BasicMgt.BasicMgt_SiteMenuItem_1" %>
<p><a href="SiteMenuList.aspx">菜单列表</a></p>
<h4>反馈项目</h4>
<table class="List">
<% foreach (System.Data.DataRow dr in dtFBItem.Rows) { %>
<tr><td><input type="checkbox" name="FBItemID" value="<%= dr["FBItemID"] %>" /></td><td><%= dr["ItemName"] %></td></tr>
<% } %>
</table>
<input type="submit" name="btnAdd" value="添加到菜单" />
<h4>菜单</h4>
<table class="List">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<tr><td><%= dr["MenuName"] %></td><td><%= dr["LinkUrl"] %></td></tr>
<% } %>
</table>
