<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.CtrlNews.CtrlNews_ListTemplate" %>
<table class="NewsList">
<% foreach (System.Data.DataRow dr in dtNWTopic.Rows) { int id = (int)dr["NWTopicID"]; %>
<tr>
<% if (ShowMode == 3 && dr["ImgExt"].ToString() != "") { %><td width="<%= BindImgWidth %>"><a href="/News/Topic/NewsView.aspx?N=<%= id %>"><img src="<%= GetNWTopicImg(id, dr["ImgExt"].ToString()) %>" alt="" width="100%" /></a></td><% } %>
<td width="<%= ShowMode == 3 ? BindImgWidthRt : "100%" %>"><a href="/News/Topic/NewsView.aspx?N=<%= id %>"><%= oStringHelper.FormatString(dr["Caption"].ToString(), TitleCut, "...") %></a>
<% if (TimeShowMode == 1) { %> <span class="Time"><%= ((DateTime)dr["PostTime"]).ToShortDateString() %></span><% } else if (TimeShowMode == 2) { %> <span class="Time"><%= dr["PostTime"] %></span><% } %>
<% if (ShowMode != 1) { %><p><%= oStringHelper.FormatString(dr["Intro"].ToString(), IntroCut, "...") %></p><% } %>
</td>
</tr>
<% } %>
</table>
