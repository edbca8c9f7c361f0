<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SysMgt.SysMgt_AdminIndex_1" %>
<table>
<tr><td>权限</td><td><%= UserPowerID %> <%= PowerName %></td></tr>
</table>
