<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPItemSearch_1" %>
<%@ Register TagPrefix="uc" TagName="SysSearch" Src="~/COProduct/CtrlCOP/SysSearch.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/COProduct/SiteGeneral/PageSet.ascx" %>
<uc:SysSearch ID="SysSearch1" runat="server" />
<h3>搜索：<%= Server.HtmlEncode(ShowKey ?? "") %></h3>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="ItemList">
<tr><th>产品名称</th><th>价格</th><th>日期</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtCOPItem.Rows) { %>
<tr<%= (int)dr["IsDel"] != 0 ? " class=\"del\"" : "" %>>
<td><a href="/COProduct/Product/COPItemView.aspx?I=<%= dr["COPItemID"] %>"><%= dr["PDName"] %></a></td>
<td><%= dr["Price"] %></td>
<td><%= ((DateTime)dr["PDDate"]).ToString("yyyy-MM-dd") %></td>
<td><a href="COPItemMgt.aspx?COPSortID=<%= dr["COPSortID"] %>&amp;UpdateID=<%= dr["COPItemID"] %>">修改</a></td>
</tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
