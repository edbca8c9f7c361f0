<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.News._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/News/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/News/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<p><a href="/News/Topic/NWIndex.aspx">新闻首页</a></p>
<% foreach (System.Data.DataRow dr in dtDefaultModel.Rows) { %><div><%= dr["ModelName"] %></div><% } %>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
