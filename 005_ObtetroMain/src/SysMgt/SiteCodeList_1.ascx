<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteCodeList_1" %>
<p><a href="SiteCodeMgt.aspx?WebItemID=<%= WebItemID %>">添加代码</a></p>
<p>项目：<a href="SiteCodeList.aspx?WebItemID=0">系统</a>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><a href="SiteCodeList.aspx?WebItemID=<%= dr["WebItemID"] %>"><%= dr["ItemName"] %></a> <% } %></p>
<table class="List">
<tr><th>ID</th><th>代码编号</th><th>代码名称</th><th>状态</th><th>规则</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteCode.Rows) { %>
<tr><td><%= dr["SiteCodeID"] %></td><td><%= dr["SiteCodeNo"] %></td><td><%= dr["CodeName"] %></td><td><%= GetOpenStatusName((byte)dr["OpenStatus"]) %></td><td><%= GetIsRuleName((byte)dr["IsRule"]) %></td>
<td><a href="SiteCodeMgt.aspx?UpdateID=<%= dr["SiteCodeID"] %>&amp;WebItemID=<%= dr["WebItemID"] %>">编辑</a>
<a href="SiteCodeMgt.aspx?DelID=<%= dr["SiteCodeID"] %>">删除</a></td></tr>
<% } %>
</table>
