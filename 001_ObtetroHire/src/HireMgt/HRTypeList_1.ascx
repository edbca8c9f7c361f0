<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRTypeList_1" %>
<p><a href="HRTypeMgt.aspx?HRItemID=<%= HRItemID %>">添加类型</a> <a href="HRItemList.aspx">返回项目</a></p>
<table class="List">
<tr><th>ID</th><th>类型名称</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHRType.Rows) { %>
<tr><td><%= dr["HRTypeID"] %></td><td><%= dr["TypeName"] %></td><td><%= dr["ListOrder"] %></td>
<td><a href="HRPositionList.aspx?HRTypeID=<%= dr["HRTypeID"] %>">职位</a>
<a href="HRTypeMgt.aspx?HRItemID=<%= HRItemID %>&amp;UpdateID=<%= dr["HRTypeID"] %>">编辑</a>
<a href="HRTypeMgt.aspx?HRItemID=<%= HRItemID %>&amp;UPOrdID=<%= dr["HRTypeID"] %>">上移</a>
<a href="HRTypeMgt.aspx?HRItemID=<%= HRItemID %>&amp;DNOrdID=<%= dr["HRTypeID"] %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="HRTypeMgt.aspx?HRItemID=<%= HRItemID %>&amp;PreDelID=<%= dr["HRTypeID"] %>">预删</a><% } else { %><a href="HRTypeMgt.aspx?HRItemID=<%= HRItemID %>&amp;NoDelID=<%= dr["HRTypeID"] %>">恢复</a> <a href="HRTypeMgt.aspx?HRItemID=<%= HRItemID %>&amp;DelID=<%= dr["HRTypeID"] %>">删除</a><% } %></td></tr>
<% } %>
</table>
