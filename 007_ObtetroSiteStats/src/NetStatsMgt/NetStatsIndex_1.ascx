<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.NetStatsMgt.NetStatsMgt_NetStatsIndex_1" %>
<%@ Register TagPrefix="uc" TagName="CtrlSTDate" Src="~/SiteStats/NetStatsMgt/CtrlSTDate.ascx" %>
<p>统计状态：<%= IsStats == 1 ? "已开启" : "已关闭" %>
<input type="submit" name="btnIsStats" value="<%= IsStats == 1 ? "关闭统计" : "开启统计" %>" />
<input type="submit" name="btnClearAll" value="清除全部统计" /></p>
<uc:CtrlSTDate ID="CtrlSTDate1" runat="server" />
<h4><%= DateName %>：<%= StartTime.ToString("yyyy-MM-dd") %> 至 <%= EndTime.ToString("yyyy-MM-dd") %>（<%= DayCon %> 天）</h4>
<table class="DayList">
<tr><th>日期</th><th>访问量</th><th>IP数</th></tr>
<% foreach (System.Data.DataRow dr in dtNetStats.Rows) { %>
<tr><td><a href="NetStatsHour.aspx?STDate=<%= dr["STDate"] %>"><%= GetSTDate((int)dr["STDate"]).ToString("yyyy-MM-dd") %></a></td><td><%= dr["TtlVisit"] %></td><td><%= dr["TtlIP"] %></td></tr>
<% } %>
<tr><td>合计</td><td><%= TtlVisit %></td><td><%= TtlIP %></td></tr>
</table>
<h4>月统计（<%= TtlMonth %> 个月）</h4>
<table class="MonthList">
<tr><th>月份</th><th>访问量</th><th>IP数</th></tr>
<% foreach (System.Data.DataRow dr in dtSTMonth.Rows) { %>
<tr><td><a href="NetStatsIndex.aspx?StartDate=<%= GetStartDate(dr["StatMonth"].ToString()) %>&amp;EndDate=<%= GetEndDate(dr["StatMonth"].ToString()) %>"><%= dr["StatMonth"] %></a></td><td><%= dr["TtlVisitCon"] %></td><td><%= dr["TtlIPCon"] %></td></tr>
<% } %>
</table>
