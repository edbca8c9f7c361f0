<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.Topic.Topic_HelpSearch" %>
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
<h2>搜索：<%= Server.HtmlEncode(ShowKey ?? "") %>（<%= intTotalCount %>）</h2>
<ul class="HelpSearch">
<% foreach (System.Data.DataRow a in dtHPArticle.Rows) { %>
<li><a href="/Help/Topic/HelpView.aspx?A=<%= a["HPArticleID"] %>"><%= DoKeyStyle(Server.HtmlEncode(a["Caption"].ToString())) %></a> <span class="Sort"><%= a["SortName"] %></span></li>
<% } %>
</ul>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
