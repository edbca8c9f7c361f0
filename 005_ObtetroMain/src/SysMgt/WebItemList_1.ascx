<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_WebItemList_1" %>
<p><a href="WebItemMgt.aspx">添加项目</a></p>
<table class="List">
<tr><th>ID</th><th>项目名称</th><th>目录</th><th>排序</th><th>模版</th><th>菜单</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %>
<tr><td><%= dr["WebItemID"] %></td><td><%= dr["ItemName"] %></td><td><%= dr["ItemClip"] %></td><td><%= dr["ListOrder"] %></td><td><%= IsModelName((byte)dr["IsModel"]) %></td><td><%= IsMenuName((byte)dr["IsMenu"]) %></td>
<td><a href="WebItemMgt.aspx?UpdateID=<%= dr["WebItemID"] %>">编辑</a>
<a href="WebItemMgt.aspx?UPOrdID=<%= dr["WebItemID"] %>">上移</a>
<a href="WebItemMgt.aspx?DNOrdID=<%= dr["WebItemID"] %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="WebItemMgt.aspx?PreDelID=<%= dr["WebItemID"] %>">预删</a><% } else { %><a href="WebItemMgt.aspx?NoDelID=<%= dr["WebItemID"] %>">恢复</a> <a href="WebItemMgt.aspx?DelID=<%= dr["WebItemID"] %>">删除</a><% } %></td></tr>
<% } %>
</table>
