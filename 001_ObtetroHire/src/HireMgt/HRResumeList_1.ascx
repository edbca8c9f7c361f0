<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRResumeList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/Hire/SiteGeneral/PageSet.ascx" %>
<p><% for (byte s = 0; s <= 4; s++) { %><a href="HRResumeList.aspx?Status=<%= s %>"><%= GetStatusName(s) %></a> <% } %></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="List">
<tr><th>ID</th><th>姓名</th><th>应聘职位</th><th>投递日期</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHRResume.Rows) { %>
<tr><td><%= dr["HRResumeID"] %></td><td><%= dr["RMName"] %></td><td><%= GetPositionName((int)dr["HRPositionID"]) %></td>
<td><%= dr["PostDate"] %></td><td><%= GetStatusName((byte)dr["Status"]) %></td>
<td><a href="HRResumeMgt.aspx?HRResumeID=<%= dr["HRResumeID"] %>">查看处理</a> <a href="HRResumeMgt.aspx?DelID=<%= dr["HRResumeID"] %>">删除</a></td></tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
