<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.CtrlHelp.CtrlHelp_TypeMenu" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/Help/CtrlHelp/SearchHead.ascx" %>
<div class="TypeMenu"><h4><%= TypeName %></h4>
<ul>
<% foreach (System.Data.DataRow dr in dtHPSort.Rows) { %>
<li><a href="/Help/Topic/HelpList.aspx?S=<%= dr["HPSortID"] %>"><%= dr["SortName"] %></a></li>
<% } %>
</ul>
<uc:SearchHead ID="SearchHead1" runat="server" />
</div>
