<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.Product.Product_COPItemView" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/COProduct/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/COProduct/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/COProduct/CtrlCOP/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="TypeMenu" Src="~/COProduct/CtrlCOP/TypeMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="COPCreamMenu" Src="~/COProduct/CtrlCOP/COPCreamMenu.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<form id="form1" runat="server">
<table width="100%">
<tr>
<td valign="top" width="25%">
<uc:TypeMenu ID="TypeMenu1" runat="server" />
<uc:COPCreamMenu ID="COPCreamMenu1" runat="server" />
</td>
<td valign="top">
<h2 class="PDName"><%= PDName %></h2>
<% if (FileExt != null && FileExt != "") { %><p><a href="/COProduct/Product/BigImg.aspx?ImgID=<%= COPItemID %>&amp;ImgExt=<%= FileExt %>&amp;Title=<%= Server.UrlEncode(PDName) %>"><img src="<%= GetCOPItemImg(COPItemID, TinyFileExt != "" ? TinyFileExt : FileExt, (byte)(TinyFileExt != "" ? 1 : 0)) %>" alt="" /></a></p><% } %>
<table>
<% if (IsPrice == 1) { %><tr><td>价格</td><td class="Price"><%= Price %></td></tr>
<tr><td>会员价</td><td><%= PMPrice %></td></tr><% } %>
<tr><td>日期</td><td><%= PDDate.ToString("yyyy-MM-dd") %></td></tr>
</table>
<div class="PDText"><%= PDText %></div>
<% if (IsInquiry == 1) { %><p><a href="/COProduct/Product/COPInquiryPost.aspx?COPItemID=<%= COPItemID %>">询价</a></p><% } %>
<p><% foreach (System.Data.DataRow dr in dtCOPItemPrev.Rows) { %>上一个：<a href="COPItemView.aspx?I=<%= dr["COPItemID"] %>"><%= dr["PDName"] %></a> <% } %>
<% foreach (System.Data.DataRow dr in dtCOPItemNext.Rows) { %>下一个：<a href="COPItemView.aspx?I=<%= dr["COPItemID"] %>"><%= dr["PDName"] %></a><% } %></p>
<h4>相关产品</h4>
<ul><% foreach (System.Data.DataRow dr in dtCOPItem.Rows) { %><li><a href="COPItemView.aspx?I=<%= dr["COPItemID"] %>"><%= dr["PDName"] %></a></li><% } %></ul>
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
