<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolList_1" %>
<p><a href="ToolMgt.aspx?ToolTypeID=<%= ToolTypeID %>">添加功能</a> <a href="ToolTypeList.aspx">功能组列表</a></p>
<table class="List">
<tr><th>ID</th><th>功能名称</th><th>地址</th><th>排序</th><th>图标</th><th>显示</th><th>删除</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtTool.Rows) { %>
<tr><td><%= dr["ToolID"] %></td><td><%= dr["ToolName"] %></td><td><%= dr["ToolUrl"] %></td><td><%= dr["ListOrder"] %></td><td><%= dr["Icon"] %></td><td><%= dr["IsShow"] %></td><td><%= dr["IsDel"] %></td>
<td><a href="ToolMgt.aspx?ToolTypeID=<%= ToolTypeID %>&amp;UpdateID=<%= dr["ToolID"] %>">编辑</a>
<a href="ToolMgt.aspx?ToolTypeID=<%= ToolTypeID %>&amp;PreDelID=<%= dr["ToolID"] %>">预删</a>
<a href="ToolMgt.aspx?ToolTypeID=<%= ToolTypeID %>&amp;DelID=<%= dr["ToolID"] %>">删除</a></td></tr>
<% } %>
</table>
