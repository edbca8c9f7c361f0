<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.BasicMgt.BasicMgt_DefaultModelItem_1" %>
<h3>把友情链接绑定到页面模块</h3>
<table class="List">
<% foreach (System.Data.DataRow dr in dtFLItem.Rows) { %>
<tr><td><input type="radio" name="FLItemID" value="<%= dr["FLItemID"] %>" /></td><td><%= dr["ItemName"] %></td></tr>
<% } %>
</table>
<input type="submit" name="btnAdd" value="绑定到页面" />
<h3>页面模块</h3>
<table class="List">
<tr><th>ID</th><th>模块名称</th><th>项目</th><th>数据表</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtDefaultModel.Rows) { %>
<tr><td><%= dr["DefaultModelID"] %></td><td><%= dr["ModelName"] %></td><td><%= dr["WebItemID"] %></td><td><%= dr["TableName"] %></td>
<td><% if (dr["WebItemID"].ToString() == Obtetro.AppPack.HelperCode.SiteHelper.GetSiteBasic(5)) { %><a href="DefaultModelMgt.aspx?ModelMode=4&UpdateID=<%= dr["DefaultModelID"] %>">修改</a><% } %></td></tr>
<% } %>
</table>
