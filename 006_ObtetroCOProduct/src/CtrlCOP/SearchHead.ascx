<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.CtrlCOP.CtrlCOP_SearchHead" %>
<form class="SearchHead" action="/COProduct/Product/COPSearch.aspx" method="get">
<input type="hidden" name="S" value="<%= COPSiteID %>" />
<input type="text" name="SearchKey" value="<%= Server.HtmlEncode(SearchKey ?? "") %>" />
<input type="submit" name="Go" value="搜索产品" />
</form>
