<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.CtrlHelp.CtrlHelp_SearchHead" %>
<form class="SearchHead" method="get" action="/Help/Topic/HelpSearch.aspx">
<input type="hidden" name="S" value="<%= HPSiteID %>" />
<input type="text" name="SearchKey" value="<%= Server.HtmlEncode(SearchKey ?? "") %>" />
<input type="submit" value="搜索帮助" />
</form>
