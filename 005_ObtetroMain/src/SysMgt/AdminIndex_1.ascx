<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_AdminIndex_1" %>
<table class="View">
<tr><td>用户权限</td><td><%= PowerName %> (<%= PowerMemo %>)</td></tr>
<tr><td>授权名称</td><td><%= LicenseName %></td></tr>
<tr><td>项目数量</td><td><%= WebItemCon %></td></tr>
<tr><td>语言包</td><td><%= LanName %></td></tr>
<tr><td>皮肤</td><td><%= SkinName %></td></tr>
<tr><td>页面静态生成</td><td><%= IsHtmlCreat %></td></tr>
<tr><td>上次缓存清除</td><td><%= dtCacheTime %> <a href="/Main/SysMgt/AdminIndex.aspx?MessageId=58">清除缓存</a></td></tr>
<% if (UserPowerID >= 10000) { %>
<tr><td>域名</td><td><%= WebDomain %></td></tr>
<tr><td>IP</td><td><%= WebIP %></td></tr>
<tr><td>数据库</td><td><%= DataBaseName %></td></tr>
<% } %>
</table>
