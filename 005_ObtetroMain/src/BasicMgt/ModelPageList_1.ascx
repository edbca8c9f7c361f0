<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_ModelPageList_1" %>
<p><a href="ModelPageMgt.aspx">添加模版页</a></p>
<table class="List">
<tr><th>ID</th><th>页面名称</th><th>说明</th><th>排序</th><th>操作</th></tr>
<tr><td>0</td><td><a href="/Main/Default.aspx">Default</a></td><td>首页</td><td></td><td><a href="DefaultModelList.aspx?ModelPageID=0">模块</a></td></tr>
<% foreach (System.Data.DataRow dr in dtModelPage.Rows) { %>
<tr><td><%= dr["ModelPageID"] %></td><td><a href="/Main/Model/<%= dr["PageName"] %>.aspx"><%= dr["PageName"] %></a></td><td><%= dr["PageInfo"] %></td><td><%= dr["ListOrder"] %></td>
<td><a href="DefaultModelList.aspx?ModelPageID=<%= dr["ModelPageID"] %>">模块</a>
<a href="ModelPageMgt.aspx?UpdateID=<%= dr["ModelPageID"] %>">编辑</a>
<a href="ModelPageMgt.aspx?UPOrdID=<%= dr["ModelPageID"] %>">上移</a>
<a href="ModelPageMgt.aspx?DNOrdID=<%= dr["ModelPageID"] %>">下移</a>
<a href="ModelPageMgt.aspx?DelID=<%= dr["ModelPageID"] %>">删除</a></td></tr>
<% } %>
</table>
