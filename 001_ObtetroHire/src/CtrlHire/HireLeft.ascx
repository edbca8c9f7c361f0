<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.CtrlHire.CtrlHire_HireLeft" %>
<div class="HireLeft">
<h4><a href="/Hire/HRSet/HRIndex.aspx?S=<%= HRItemID %>"><%= ItemName %></a></h4>
<% foreach (System.Data.DataRow dr in dtHRType.Rows) { %>
<b><%= dr["TypeName"] %></b>
<ul>
<% foreach (System.Data.DataRow p in GetHRPosition((int)dr["HRTypeID"]).Rows) { %>
<li><a href="/Hire/HRSet/HRPositionView.aspx?P=<%= p["HRPositionID"] %>"><%= p["PositionName"] %></a></li>
<% } %>
</ul>
<% } %>
</div>
