<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_DefaultModelItem_1" %>
<p>选择招聘项目，把它的职位绑定为首页模块：</p>
<table class="List">
<tr><th>ID</th><th>招聘项目</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHRItem.Rows) { %>
<tr><td><%= dr["HRItemID"] %></td><td><%= dr["ItemName"] %></td><td><a href="DefaultModelItem.aspx?HRItemID=<%= dr["HRItemID"] %>&amp;ModelPageID=<%= Request.QueryString["ModelPageID"] ?? "0" %>">绑定</a></td></tr>
<% } %>
</table>
<h5>页面模块</h5>
<table class="List">
<tr><th>ID</th><th>模块名称</th><th>数据表</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtDefaultModel.Rows) { %>
<tr><td><%= dr["DefaultModelID"] %></td><td><%= dr["ModelName"] %></td><td><%= dr["TableName"] %></td>
<td><% if (dr["WebItemID"].ToString() == "105") { %><a href="DefaultModelMgt.aspx?ModelMode=4&amp;UpdateID=<%= dr["DefaultModelID"] %>">编辑</a><% } %></td></tr>
<% } %>
</table>
