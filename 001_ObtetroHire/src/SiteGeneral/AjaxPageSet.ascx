<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.SiteGeneral.SiteGeneral_AjaxPageSet" %>
<div class="Page" id="<%= DivName %>Page">共 <%= TotalCount %> 条 <%= PageCon %> 页
<% for (int i = PageStart; i <= PageEnd; i++) { %><a href="<%= PageUrl %>?P=<%= getStyle(i) %><%= PageRequest %>"><%= getStyle(i) %></a> <% } %></div>
