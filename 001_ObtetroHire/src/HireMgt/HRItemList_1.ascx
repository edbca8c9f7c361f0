<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRItemList_1" %>
<p><a href="HRItemMgt.aspx">添加项目</a></p>
<table class="List">
<tr><th>ID</th><th>项目名称</th><th>简介</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHRItem.Rows) { %>
<tr><td><%= dr["HRItemID"] %></td><td><%= dr["ItemName"] %></td><td><%= dr["ItemIntro"] %></td><td><%= dr["ListOrder"] %></td>
<td><a href="HRTypeList.aspx?HRItemID=<%= dr["HRItemID"] %>">职位类型</a>
<a href="HRCreamList.aspx?HRItemID=<%= dr["HRItemID"] %>">推荐职位</a>
<a href="HRItemMgt.aspx?UpdateID=<%= dr["HRItemID"] %>">编辑</a>
<a href="HRItemMgt.aspx?UPOrdID=<%= dr["HRItemID"] %>">上移</a>
<a href="HRItemMgt.aspx?DNOrdID=<%= dr["HRItemID"] %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="HRItemMgt.aspx?PreDelID=<%= dr["HRItemID"] %>">预删</a><% } else { %><a href="HRItemMgt.aspx?NoDelID=<%= dr["HRItemID"] %>">恢复</a> <a href="HRItemMgt.aspx?DelID=<%= dr["HRItemID"] %>">删除</a><% } %></td></tr>
<% } %>
</table>
