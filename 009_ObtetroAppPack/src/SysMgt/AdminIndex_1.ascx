<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.SysMgt.SysMgt_AdminIndex_1" %>
<table>
<tr><td>权限</td><td><%= UserPowerID %></td></tr>
</table>
