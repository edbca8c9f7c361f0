<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.SiteGeneral.SiteGeneral_PageTool" %>
<div class="PageTool"><% for (int i = PageStart; i <= PageEnd; i++) { %><% if (getStyle(i)) { %><b><%= i %></b> <% } else { %><a href="<%= PageUrl %>?P=<%= i %><%= PageRequest %>"><%= i %></a> <% } %><% } %></div>
