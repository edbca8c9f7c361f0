<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteMenuItem_1" %>
<p><a href="SiteMenuItem.aspx?Item=1">站点信息</a> <a href="SiteMenuItem.aspx?Item=2">模版页</a></p>
<table class="List">
<% foreach (System.Data.DataRow dr in dtWebInfo.Rows) { %>
<tr><td><input type="checkbox" name="WebInfoID" value="<%= dr["WebInfoID"] %>" /></td><td><%= dr["Title"] %></td></tr>
<% } %>
<% foreach (System.Data.DataRow dr in dtModelPage.Rows) { %>
<tr><td><input type="checkbox" name="ModelPageID" value="<%= dr["ModelPageID"] %>" /></td><td><%= dr["PageName"] %></td><td><%= dr["PageInfo"] %></td></tr>
<% } %>
</table>
<input type="submit" name="btnAdd" value="添加到菜单" />
