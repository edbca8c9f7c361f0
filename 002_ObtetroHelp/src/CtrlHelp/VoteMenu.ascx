<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.CtrlHelp.CtrlHelp_VoteMenu" %>
<div class="VoteMenu"><h4>评分排行</h4>
<ul>
<% for (int i = 0; i < TopCon && i < dtHPVote.Rows.Count; i++) { System.Data.DataRow dr = dtHPVote.Rows[i]; %>
<li><a href="/Help/Topic/HelpView.aspx?A=<%= dr["HPArticleID"] %>"><%= GetCaption((int)dr["HPArticleID"]) %></a> <span class="VoteCon"><%= dr["VoteCon"] %></span></li>
<% } %>
</ul></div>
