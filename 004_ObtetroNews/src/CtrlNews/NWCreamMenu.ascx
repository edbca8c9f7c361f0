<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.CtrlNews.CtrlNews_NWCreamMenu" %>
<div class="NWCreamMenu"><h4>推荐新闻</h4>
<ul>
<% for (int i = 0; i < TopCon; i++) { System.Data.DataRow dr = dtNWCream.Rows[i]; %>
<li><a href="/News/Topic/NewsView.aspx?N=<%= dr["NWTopicID"] %>"><%= dr["Caption"] %></a></li>
<% } %>
</ul>
</div>
