<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemList_1" %>
<p><a href="CssItemMgt.aspx">添加Css项目</a></p>
<table class="List">
<tr><th>ID</th><th>项目名称</th><th>Html代码</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtCssItem.Rows) { %>
<tr><td><%= dr["CssItemID"] %></td><td><%= dr["ItemName"] %></td><td><%= HttpUtility.HtmlEncode(dr["HtmlCode"].ToString()) %></td><td><%= dr["ListOrder"] %></td>
<td><a href="CssItemMgt.aspx?UpdateID=<%= dr["CssItemID"] %>">编辑</a>
<a href="CssItemMgt.aspx?UPOrdID=<%= dr["CssItemID"] %>">上移</a>
<a href="CssItemMgt.aspx?DNOrdID=<%= dr["CssItemID"] %>">下移</a>
<a href="CssItemMgt.aspx?DelID=<%= dr["CssItemID"] %>">删除</a></td></tr>
<% } %>
</table>
