<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWSortList_1" %>
<p><a href="NWSortMgt.aspx">添加项目</a></p>
<table class="SortList">
<tr><th>分类名称</th><th>排序</th><th>移动</th><th colspan="6">操作</th></tr>
<%= GetCDSort(0) %>
</table>
