<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.LicenseMgt.LicenseMgt_LicenseView_1" %>
<table class="View">
<tr><td>授权名称</td><td><%= LicenseName %></td></tr>
<tr><td>授权编号</td><td><%= LicenseNo %></td></tr>
<tr><td>软件名称</td><td><%= SoftName %> (<%= SoftNameEn %>)</td></tr>
<tr><td>版本</td><td><%= SoftVersion %></td></tr>
<tr><td>说明</td><td><%= SoftIntro %></td></tr>
<tr><td>有效期</td><td><%= StartDate.ToString("yyyy-MM-dd") %> - <%= EndDate.ToString("yyyy-MM-dd") %></td></tr>
<tr><td>域名</td><td><%= WebDomain %></td></tr>
<tr><td>IP</td><td><%= WebIP %></td></tr>
</table>
<a href="/Main/LicenseMgt/LicenseUp.aspx?Item=<%= ItemClip %>">上传证书</a>
