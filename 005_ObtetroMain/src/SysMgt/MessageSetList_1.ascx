<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_MessageSetList_1" %>
<p><a href="MessageSetMgt.aspx">添加提示信息</a></p>
<table class="List">
<tr><th>ID</th><th>内容</th><th>备注</th><th>图标</th><th>类型</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtMessageSet.Rows) { %>
<tr><td><%= dr["MessageSetID"] %></td><td><%= HttpUtility.HtmlEncode(dr["Content"].ToString()) %></td><td><%= HttpUtility.HtmlEncode(dr["Memo"].ToString()) %></td><td><%= dr["Icon"] %></td><td><%= dr["MessageType"] %></td>
<td><a href="MessageSetMgt.aspx?UpdateID=<%= dr["MessageSetID"] %>">编辑</a>
<a href="MessageSetMgt.aspx?DelID=<%= dr["MessageSetID"] %>">删除</a></td></tr>
<% } %>
</table>
