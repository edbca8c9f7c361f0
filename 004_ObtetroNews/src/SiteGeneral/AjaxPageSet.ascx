<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.SiteGeneral.SiteGeneral_AjaxPageSet" %>
<div class="PageSet">共 <%= TotalCount %> 条 <%= PageCon %> 页
<% for (int i = PageStart; i <= PageEnd; i++) { %><a href="/News/Ajax.aspx?AjaxTemplate=<%= PageUrl %>&P=<%= getStyle(i) %>" title="<%= DivName %>"><%= i %></a> <% } %></div>
