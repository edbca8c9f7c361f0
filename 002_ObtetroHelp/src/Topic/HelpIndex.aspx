<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.Topic.Topic_HelpIndex" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Help/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Help/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/Help/CtrlHelp/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="HPCreamMenu" Src="~/Help/CtrlHelp/HPCreamMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="VoteMenu" Src="~/Help/CtrlHelp/VoteMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="TypeMenu" Src="~/Help/CtrlHelp/TypeMenu.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<table width="100%"><tr>
<td valign="top">
<h2><%= SortName %></h2>
<% foreach (System.Data.DataRow s in dtHPSort.Rows) { %>
<div class="HelpSort"><h3><a href="/Help/Topic/HelpList.aspx?S=<%= s["HPSortID"] %>"><%= s["SortName"] %></a></h3>
<ul>
<% foreach (System.Data.DataRow a in GetSortHPArticle(s["SortPath"].ToString()).Rows) { %>
<li><a href="/Help/Topic/HelpView.aspx?A=<%= a["HPArticleID"] %>"><%= oStringHelper.FormatString(a["Caption"].ToString(), TitleCut, "") %></a></li>
<% } %>
</ul></div>
<% } %>
</td>
<td valign="top" width="30%">
<uc:HPCreamMenu ID="HPCreamMenu1" runat="server" />
<uc:VoteMenu ID="VoteMenu1" runat="server" />
</td>
</tr></table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
