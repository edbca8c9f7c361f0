<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.BasicMgt.BasicMgt_ModelStyleList_1" %>
<table class="ModelStyle">
<tr><th>样式号</th><th>样式代码</th><th>字段</th></tr>
<% foreach (System.Data.DataRow dr in dtModelStyle.Rows) { %>
<tr><td><%= dr["StyleNo"] %></td><td><%= Server.HtmlEncode(dr["StyleCode"].ToString()) %></td><td><%= dr["TableColumn"] %></td></tr>
<% } %>
</table>
