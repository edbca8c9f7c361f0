<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.SysMgt.SysMgt_AdminIndex_1" %>
<table>
<tr><td>用户权限</td><td><%= UserPowerID %></td></tr>
<tr><td>授权用户</td><td><%= Obtetro.Help.HelperCode.SiteHelper.GetSiteBasic(Obtetro.Help.HelperCode.SiteConfig.SiteLicenseUser) %></td></tr>
<tr><td>授权单位</td><td><%= Obtetro.Help.HelperCode.SiteHelper.GetSiteBasic(Obtetro.Help.HelperCode.SiteConfig.SiteLicenseComp) %></td></tr>
</table>
