<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HRSet.HRSet_HRPositionView" %>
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
<h3><%= PositionName %></h3>
<table class="Form">
<tr><td>职位要求</td><td><%= Matter %></td></tr>
<tr><td>开始日期</td><td><%= StartDate.ToShortDateString() %></td></tr>
<tr><td>结束日期</td><td><%= EndDate.ToShortDateString() %></td></tr>
</table>
<p><a href="HRResumePost.aspx?P=<%= HRPositionID %>">应聘该职位</a></p>
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
