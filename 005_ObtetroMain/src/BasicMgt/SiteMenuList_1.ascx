<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteMenuList_1" %>
<p><a href="SiteMenuMgt.aspx">添加菜单</a> <a href="SiteMenuItem.aspx">从站点信息或模版页添加</a></p>
<% System.Data.DataTable[] tables = { dtSiteMenu, dtSiteMenu1 }; foreach (System.Data.DataTable dt in tables) { %>
<table class="List">
<tr><th>ID</th><th>菜单名称</th><th>链接</th><th>目标</th><th>位置</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dt.Rows) { %>
<tr><td><%= dr["SiteMenuID"] %></td><td><%= dr["MenuName"] %></td><td><%= dr["LinkUrl"] %></td>
<td><%= GetTargetName((byte)dr["TargetMode"]) %></td><td><%= GetModeName((byte)dr["ShowMode"]) %></td><td><%= dr["ListOrder"] %></td>
<td><a href="SiteMenuMgt.aspx?UpdateID=<%= dr["SiteMenuID"] %>">编辑</a>
<a href="SiteMenuMgt.aspx?UPOrdID=<%= dr["SiteMenuID"] %>">上移</a>
<a href="SiteMenuMgt.aspx?DNOrdID=<%= dr["SiteMenuID"] %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="SiteMenuMgt.aspx?PreDelID=<%= dr["SiteMenuID"] %>">预删</a><% } else { %><a href="SiteMenuMgt.aspx?NoDelID=<%= dr["SiteMenuID"] %>">恢复</a> <a href="SiteMenuMgt.aspx?DelID=<%= dr["SiteMenuID"] %>">删除</a><% } %></td></tr>
<% } %>
</table>
<% } %>
<table class="List"><tr><th>模块</th></tr>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><tr><td><%= dr["ItemName"] %></td></tr><% } %>
</table>
