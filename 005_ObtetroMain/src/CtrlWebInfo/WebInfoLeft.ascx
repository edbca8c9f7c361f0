<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.CtrlWebInfo.CtrlWebInfo_WebInfoLeft" %>
<ul class="WebInfoLeft">
<% foreach (System.Data.DataRow dr in dtWebInfo.Rows) { %>
<li<%= (int)dr["WebInfoID"] == WebInfoID ? " class=\"s\"" : "" %>><% if (dr["GoUrl"].ToString().Length > 0) { %><a href="<%= dr["GoUrl"] %>" target="<%= GetTarget((byte)dr["OpenMode"]) %>"><%= dr["Title"] %></a><% } else { %><a href="/Main/WebInfoSet/WebInfoView.aspx?WebInfoID=<%= dr["WebInfoID"] %>" target="<%= GetTarget((byte)dr["OpenMode"]) %>"><%= dr["Title"] %></a><% } %></li>
<% } %>
</ul>
