<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.CtrlNews.CtrlNews_TypeMenu" %>
<% if (TypeMenuMode > 0) { %>
<div class="TypeMenu"><h4><%= TypeName %></h4>
<ul>
<% if (TypeMenuMode == 1) { foreach (System.Data.DataRow dr in drNWSort) { %>
<li><a href="/News/Topic/NewsList.aspx?S=<%= dr["NWSortID"] %>"><%= dr["SortName"] %></a></li>
<% } } else { %>
<%= GetCDSort(NWSiteID) %>
<% } %>
</ul>
</div>
<% } %>
