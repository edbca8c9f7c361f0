<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRPositionList_1" %>
<p><a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>">添加职位</a></p>
<table class="List">
<tr><th>ID</th><th>职位名称</th><th>开始日期</th><th>结束日期</th><th>排序</th><th>推荐</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHRPosition.Rows) { int id = (int)dr["HRPositionID"]; %>
<tr><td><%= id %></td><td><a href="HRPositionView.aspx?HRPositionID=<%= id %>"><%= dr["PositionName"] %></a></td>
<td><%= ((DateTime)dr["StartDate"]).ToShortDateString() %></td><td><%= ((DateTime)dr["EndDate"]).ToShortDateString() %></td><td><%= dr["ListOrder"] %></td>
<td><% if (IsCream(id) == 1) { %>已推荐 <a href="HRCreamMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;DelID=<%= GetHRCream(id) %>">取消推荐</a><% } else { %><a href="HRCreamMgt.aspx?HRPositionID=<%= id %>">推荐</a><% } %></td>
<td><a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;UpdateID=<%= id %>">编辑</a>
<a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;UPOrdID=<%= id %>">上移</a>
<a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;DNOrdID=<%= id %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;PreDelID=<%= id %>">预删</a><% } else { %><a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;NoDelID=<%= id %>">恢复</a> <a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;DelID=<%= id %>">删除</a><% } %></td></tr>
<% } %>
</table>
