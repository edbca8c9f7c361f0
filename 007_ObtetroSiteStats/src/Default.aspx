<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/SiteStats/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/SiteStats/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<h3>统计</h3>
<p>站点流量统计：每个页面以 <code>&lt;script src="/SiteStats/Stats/DoStats.aspx"&gt;&lt;/script&gt;</code> 记录一次访问。</p>
<p><a href="/SiteStats/SysMgt/AdminIndex.aspx">统计管理</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
