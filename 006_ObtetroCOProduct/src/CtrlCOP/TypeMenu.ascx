<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.CtrlCOP.CtrlCOP_TypeMenu" %>
<div class="TypeMenu"><h4><%= Server.HtmlEncode(TypeName) %></h4>
<ul>
<% if (TypeMenuMode == 1 && drCOPSort != null) { foreach (System.Data.DataRow dr in drCOPSort) { %>
<li><a href="/COProduct/Product/COPItemList.aspx?S=<%= dr["COPSortID"] %>"><%= Server.HtmlEncode(dr["SortName"].ToString()) %></a></li>
<% } } %>
<% if (TypeMenuMode == 2) { %><%= GetCDSort(COPSiteID) %><% } %>
</ul></div>
