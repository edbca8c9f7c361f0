<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.SiteGeneral.SiteGeneral_AjaxPageSet" %>
<div class="PageSet">共 <%= TotalCount %> 条 <% for (int i = PageStart; i <= PageEnd; i++) { %><a href="/Help/Ajax.aspx?AjaxTemplate=<%= PageUrl.Replace("/Help/", "") %>&P=<%= i %><%= PageRequest %>"><%= getStyle(i) %></a> <% } %></div>
