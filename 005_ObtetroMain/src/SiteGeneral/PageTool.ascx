<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SiteGeneral.SiteGeneral_PageTool" %>
<div class="PageSet">共 <%= TotalCount %> 条 <%= PageCon %> 页
<% for (int i = PageStart; i <= PageEnd; i++) { if (getStyle(i)) { %><b><%= i %></b> <% } else { %><a href="<%= PageUrl %>?P=<%= i %><%= PageRequest %>"><%= i %></a> <% } } %></div>
