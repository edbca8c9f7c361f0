<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.CtrlCOP.CtrlCOP_ListTemplate" %>
<table class="COPList">
<% foreach (System.Data.DataRow dr in dtCOPItem.Rows) { %>
<tr>
<td><% if (dr["TinyFileExt"].ToString() != "") { %><img src="<%= GetCOPItemImg((int)dr["COPItemID"], dr["TinyFileExt"].ToString(), 1) %>" alt="" width="<%= BindImgWidth %>" /><% } %></td>
<td><a href="/COProduct/Product/COPItemView.aspx?I=<%= dr["COPItemID"] %>"><%= oStringHelper.FormatString(dr["PDName"].ToString(), TitleCut, "") %></a>
<% if (IsPrice == 1) { %> 价格：<%= dr["Price"] %> 会员价：<%= dr["PMPrice"] %><% } %>
<% if (TimeShowMode == 1) { %> <%= ((DateTime)dr["PDDate"]).ToString("yyyy-MM-dd") %><% } %>
<br /><%= GetMemo(dr["Memo"].ToString()) %></td>
</tr>
<% } %>
</table>
