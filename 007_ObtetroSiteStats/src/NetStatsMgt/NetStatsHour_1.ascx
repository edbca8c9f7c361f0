<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.NetStatsMgt.NetStatsMgt_NetStatsHour_1" %>
<%@ Register TagPrefix="uc" TagName="CtrlSTDate" Src="~/SiteStats/NetStatsMgt/CtrlSTDate.ascx" %>
<uc:CtrlSTDate ID="CtrlSTDate1" runat="server" />
<h4><a href="NetStatsHour.aspx?STDate=<%= GetStatsDate(dtSTDate.AddDays(-1)) %>">前一天</a>
<%= dtSTDate.ToString("yyyy-MM-dd") %>
<a href="NetStatsHour.aspx?STDate=<%= GetStatsDate(dtSTDate.AddDays(1)) %>">后一天</a></h4>
<table class="HourList">
<tr><th>时</th><th>访问量</th><th>IP数</th></tr>
<% foreach (System.Data.DataRow dr in dtNetStats.Rows) { %>
<tr><td><%= dr["STHour"] %>:00</td><td><%= dr["VisitCon"] %></td><td><%= dr["IPCon"] %></td></tr>
<% } %>
</table>
