<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.CtrlHelp.CtrlHelp_HPCreamMenu" %>
<div class="HPCreamMenu"><h4>推荐帮助</h4>
<ul>
<% for (int i = 0; i < TopCon && i < dtHPCream.Rows.Count; i++) { System.Data.DataRow dr = dtHPCream.Rows[i]; %>
<li><a href="/Help/Topic/HelpView.aspx?A=<%= dr["HPArticleID"] %>"><%= GetCaption((int)dr["HPArticleID"]) %></a></li>
<% } %>
</ul></div>
