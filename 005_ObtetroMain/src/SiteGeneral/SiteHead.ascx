<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SiteGeneral.SiteGeneral_SiteHead" %>
<head id="Head1" runat="server">
<title></title>
<link href="/Main/Styles/main.css" rel="stylesheet" type="text/css" />
</head>
<div class="SiteHead">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<a href="<%= GetMenuUrl(dr["LinkUrl"].ToString(), (int)dr["WebItemID"]) %>" target="<%= GetTarget((byte)dr["TargetMode"]) %>"><%= dr["MenuName"] %></a>
<% } %>
</div>
