<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRPositionView_1" %>
<table class="Form">
<tr><td>职位名称</td><td><%= PositionName %></td></tr>
<tr><td>职位要求</td><td><%= Matter %></td></tr>
<tr><td>开始日期</td><td><%= StartDate.ToShortDateString() %></td></tr>
<tr><td>结束日期</td><td><%= EndDate.ToShortDateString() %></td></tr>
<tr><td>排序</td><td><%= ListOrder %></td></tr>
</table>
<p><a href="HRPositionMgt.aspx?HRTypeID=<%= HRTypeID %>&amp;UpdateID=<%= HRPositionID %>">编辑</a> <a href="HRPositionList.aspx?HRTypeID=<%= HRTypeID %>">返回职位</a></p>
