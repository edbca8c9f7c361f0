<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_DefaultModelItem_1" %>
<h3>把新闻分类绑定到页面模块</h3>
<%= GetNWSort(0) %>
<input type="submit" name="btnAdd" value="绑定到页面" />
<h3>页面模块</h3>
<table class="List">
<tr><th>ID</th><th>模块名称</th><th>项目</th><th>数据表</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtDefaultModel.Rows) { %>
<tr><td><%= dr["DefaultModelID"] %></td><td><%= dr["ModelName"] %></td><td><%= dr["WebItemID"] %></td><td><%= dr["TableName"] %></td>
<td><% if (dr["WebItemID"].ToString() == Obtetro.News.HelperCode.SiteHelper.GetSiteBasic(5)) { %><a href="DefaultModelMgt.aspx?ModelMode=4&UpdateID=<%= dr["DefaultModelID"] %>">修改</a><% } %></td></tr>
<% } %>
</table>
