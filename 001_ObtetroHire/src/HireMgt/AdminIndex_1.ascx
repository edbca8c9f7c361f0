<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_AdminIndex_1" %>
<table class="List">
<tr><td>用户</td><td><%= Session["UserName"] %></td></tr>
<tr><td>权限</td><td><%= PowerName %></td></tr>
<tr><td>权限说明</td><td><%= PowerMemo %></td></tr>
<tr><td>程序版本</td><td><%= Obtetro.Hire.HelperCode.SiteHelper.GetSiteBasic(2) %></td></tr>
<tr><td>证书</td><td></td></tr>
</table>
<p><a href="HRItemList.aspx">招聘项目</a> <a href="HRResumeList.aspx">简历管理</a> <a href="/Hire/HRSet/HRIndex.aspx">招聘首页</a></p>
