<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerList_1" %>
<p><a href="UserPowerMgt.aspx">添加权限</a></p>
<table class="List">
<tr><th>ID</th><th>权限名称</th><th>说明</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtUserPower.Rows) { string id = dr["UserPowerID"].ToString(); %>
<tr><td><%= id %></td><td><%= dr["PowerName"] %></td><td><%= dr["PowerMemo"] %></td><td><%= dr["ListOrder"] %></td>
<td><a href="UserInfoList.aspx?UserPowerID=<%= id %>">用户</a>
<a href="UserPowerToolTypeMgt.aspx?UserPowerID=<%= id %>">功能</a>
<a href="UserPowerMgt.aspx?UpdateID=<%= id %>">编辑</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="UserPowerMgt.aspx?PreDelID=<%= id %>">预删</a> <a href="UserPowerMgt.aspx?DelID=<%= id %>">删除</a><% } else { %><a href="UserPowerMgt.aspx?DelID=<%= id %>">删除</a><% } %></td></tr>
<% } %>
</table>
