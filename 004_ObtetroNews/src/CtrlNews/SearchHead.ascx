<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.CtrlNews.CtrlNews_SearchHead" %>
<form action="/News/Topic/NewsSearch.aspx" method="get" class="SearchHead">
<input type="hidden" name="S" value="<%= NWSiteID %>" />
<input type="text" name="SearchKey" value="<%= HttpUtility.HtmlAttributeEncode(SearchKey ?? "") %>" />
<input type="submit" value="搜索" />
</form>
