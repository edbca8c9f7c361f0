<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.CtrlTopic.CtrlTopic_ItemMenu" %>
<ul class="ItemMenu">
<% foreach (System.Data.DataRow dr in dtFBItem.Rows) { %>
<li><% if ((int)dr["FBItemID"] == FBItemID) { %><b><%= dr["ItemName"] %></b><% } else { %><a href="/FeedBack/Topic/TopicPost.aspx?S=<%= dr["FBItemID"] %>"><%= dr["ItemName"] %></a><% } %></li>
<% } %>
</ul>
