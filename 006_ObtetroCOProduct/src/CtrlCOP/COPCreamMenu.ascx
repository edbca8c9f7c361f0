<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.CtrlCOP.CtrlCOP_COPCreamMenu" %>
<div class="COPCreamMenu"><h4>推荐产品</h4>
<ul>
<% for (int i = 0; i < TopCon; i++) { System.Data.DataRow dr = dtCOPCream.Rows[i]; %>
<li><a href="/COProduct/Product/COPItemView.aspx?I=<%= dr["COPItemID"] %>"><%= dr["PDName"] %></a></li>
<% } %>
</ul></div>
