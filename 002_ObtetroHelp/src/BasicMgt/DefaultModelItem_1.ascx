<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.BasicMgt.BasicMgt_DefaultModelItem_1" %>
<h4>绑定帮助分类到首页模块</h4>
<table>
<% foreach (System.Data.DataRow dr in dtHPSort.Rows) { %>
<tr><td><%= dr["SortName"] %></td><td><a href="DefaultModelItem.aspx?ModelPageID=1&HPSortID=<%= dr["HPSortID"] %>">绑定</a></td></tr>
<% } %>
</table>
<h4>页面模块</h4>
<table>
<tr><th>编号</th><th>名称</th><th>项目</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtDefaultModel.Rows) { %>
<tr><td><%= dr["DefaultModelID"] %></td><td><%= dr["ModelName"] %></td><td><%= dr["WebItemID"] %></td><td><a href="/Main/BasicMgt/DefaultModelMgt.aspx?UpdateID=<%= dr["DefaultModelID"] %>">编辑</a></td></tr>
<% } %>
</table>
