<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.AjaxFileInfo.AjaxFileInfo_DoHPVote" %>
<div class="DoHPVote">
<% if (IsVote) { %>评分：<% for (int i = 1; i <= 5; i++) { %><a href="/Help/Ajax.aspx?AjaxTemplate=AjaxFileInfo/DoHPVote&HPArticleID=<%= HPArticleID %>&VoteScore=<%= i %>"><%= i %></a> <% } %>
<% } else { %>您已评过分，谢谢。<% } %>
</div>
