<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.Topic.Topic_HelpView" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Help/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Help/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/Help/CtrlHelp/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="HPCreamMenu" Src="~/Help/CtrlHelp/HPCreamMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="VoteMenu" Src="~/Help/CtrlHelp/VoteMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="TypeMenu" Src="~/Help/CtrlHelp/TypeMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="DoHPVote" Src="~/Help/AjaxFileInfo/DoHPVote.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<table width="100%"><tr>
<td valign="top">
<h2 class="Caption"><%= Caption %></h2>
<div class="Matter"><%= Matter %></div>
<uc:DoHPVote ID="DoHPVote1" runat="server" />
<h4>相关帮助</h4>
<ul>
<% foreach (System.Data.DataRow a in dtHPArticle.Rows) { %>
<li><a href="/Help/Topic/HelpView.aspx?A=<%= a["HPArticleID"] %>"><%= oStringHelper.FormatString(a["Caption"].ToString(), TitleCut, "") %></a></li>
<% } %>
</ul>
</td>
<td valign="top" width="30%">
<uc:HPCreamMenu ID="HPCreamMenu1" runat="server" />
<uc:VoteMenu ID="VoteMenu1" runat="server" />
</td>
</tr></table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
