<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SiteGeneral.SiteGeneral_AjaxPageSet" %>
<div class="PageSet">共 <%= TotalCount %> 条 <%= PageCon %> 页
<% for (int i = PageStart; i <= PageEnd; i++) { %><a href="<%= PageUrl %>.aspx?P=<%= getStyle(i) %><%= PageRequest %>" title="<%= DivName %>"><%= i %></a> <% } %></div>
