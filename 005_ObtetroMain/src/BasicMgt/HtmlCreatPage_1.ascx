<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_HtmlCreatPage_1" %>
<table class="Form">
<tr><td>页面</td><td><%= HtmlCreatID %> <%= PageName %></td></tr>
<tr><td>动态页</td><td><a href="<%= BasePage %>"><%= BasePage %></a> <%= PageParam %></td></tr>
<tr><td>生成方式</td><td><%= PageMode %></td></tr>
<tr><td>规则</td><td><%= PageRule %></td></tr>
<tr><td>查找</td><td><%= LookFor %></td></tr>
<tr><td>静态页</td><td><a href="/<%= SendTo %>"><%= SendTo %></a></td></tr>
<tr><td>最后生成</td><td><%= LastID %> <%= LastTime %></td></tr>
<tr><td></td><td><a href="/HtmlCreater/BasicMgt/HtmlCreatPage.aspx">生成静态页</a></td></tr>
</table>
