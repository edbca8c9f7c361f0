<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.LicenseMgt.LicenseMgt_LicenseList_1" %>
<table class="List">
<tr><th>项目</th><th>授权名称</th><th>版本</th><th>到期日期</th><th>域名</th><th>IP</th><th>状态</th><th></th></tr>
<% foreach (System.Data.DataRow dr in dtLicense.Rows) { %>
<tr><td><%= dr["ItemName"] %></td><td><%= dr["LicenseName"] %></td><td><%= dr["SoftVersion"] %></td>
<td><%= (DateTime)dr["EndDate"] == DateTime.MinValue ? "" : ((DateTime)dr["EndDate"]).ToString("yyyy-MM-dd") %></td>
<td><%= dr["WebDomain"] %></td><td><%= dr["WebIP"] %></td>
<td><%= IsValid(dr["SoftNameEn"].ToString(), dr["ItemClip"].ToString(), (DateTime)dr["EndDate"], dr["WebDomain"].ToString(), dr["WebIP"].ToString()) == 1 ? "有效" : "无效" %></td>
<td><a href="/Main/LicenseMgt/LicenseView.aspx?Item=<%= dr["ItemClip"] %>">查看</a> <a href="/Main/LicenseMgt/LicenseUp.aspx?Item=<%= dr["ItemClip"] %>">上传</a></td></tr>
<% } %>
</table>
