<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.BasicMgt.BasicMgt_DefaultModelItem_1" %>
<h3>选择产品分类加入页面区块</h3>
<%= GetCDSort(0) %>
<input type="submit" name="btnAddModel" value="加入区块" />
<h3>现有区块</h3>
<table class="DefaultModel">
<tr><th>区块</th><th>数据表</th></tr>
<% foreach (System.Data.DataRow dr in dtDefaultModel.Rows) { %>
<tr><td><a href="DefaultModelMgt.aspx?UpdateID=<%= dr["DefaultModelID"] %>&amp;ModelPageID=<%= dr["ModelPageID"] %>&amp;ModelMode=<%= dr["ModelMode"] %>"><%= dr["ModelName"] %></a></td><td><%= dr["TableName"] %></td></tr>
<% } %>
</table>
