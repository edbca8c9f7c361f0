<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.SysMgt.SysMgt_AdminIndex_1" %>
<table>
<tr><td>权限</td><td><%= PowerName %></td></tr>
<tr><td>许可证</td><td></td></tr>
</table>
