<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.Topic.Topic_NewsSearch" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/News/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/News/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageTool" Src="~/News/SiteGeneral/PageTool.ascx" %>
<%@ Register TagPrefix="uc" TagName="ListTemplate" Src="~/News/CtrlNews/ListTemplate.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/News/CtrlNews/SearchHead.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<p>搜索：<%= HttpUtility.HtmlEncode(ShowKey) %>，共 <%= intTotalCount %> 条</p>
<uc:ListTemplate ID="ListTemplate1" runat="server" />
<uc:PageTool ID="PageTool1" runat="server" />
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
