<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolTypeList_1" %>
<p><a href="ToolTypeMgt.aspx">添加功能组</a></p>
<table class="List">
<tr><th>ID</th><th>功能组名称</th><th>排序</th><th>图标</th><th>显示</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtToolType.Rows) { %>
<tr><td><%= dr["ToolTypeID"] %></td><td><a href="ToolList.aspx?ToolTypeID=<%= dr["ToolTypeID"] %>"><%= dr["ToolTypeName"] %></a></td><td><%= dr["ListOrder"] %></td><td><%= dr["Icon"] %></td><td><%= dr["IsShow"] %></td>
<td><a href="ToolList.aspx?ToolTypeID=<%= dr["ToolTypeID"] %>">功能</a>
<a href="ToolTypeMgt.aspx?UpdateID=<%= dr["ToolTypeID"] %>">编辑</a>
<a href="ToolTypeMgt.aspx?PreDelID=<%= dr["ToolTypeID"] %>">预删</a>
<a href="ToolTypeMgt.aspx?DelID=<%= dr["ToolTypeID"] %>">删除</a></td></tr>
<% } %>
</table>
