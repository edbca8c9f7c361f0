<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HRSet.HRSet_HRIndex" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Hire/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Hire/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="HireLeft" Src="~/Hire/CtrlHire/HireLeft.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<table width="100%">
<tr>
<td valign="top" width="25%"><uc:HireLeft ID="HireLeft1" runat="server" /></td>
<td valign="top">
<h3><%= ItemName %></h3>
<p><%= ItemIntro %></p>
<p><%= Memo %></p>
<h4>推荐职位</h4>
<table class="List">
<tr><th>职位</th><th>开始日期</th><th>结束日期</th></tr>
<% foreach (System.Data.DataRow dr in dtHRCream.Rows) { %>
<tr><td><a href="HRPositionView.aspx?P=<%= dr["HRPositionID"] %>"><%= dr["PositionName"] %></a></td><td><%= ((DateTime)dr["StartDate"]).ToShortDateString() %></td><td><%= ((DateTime)dr["EndDate"]).ToShortDateString() %></td></tr>
<% } %>
</table>
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
