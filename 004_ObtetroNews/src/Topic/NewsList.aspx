<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.Topic.Topic_NewsList" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/News/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/News/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageTool" Src="~/News/SiteGeneral/PageTool.ascx" %>
<%@ Register TagPrefix="uc" TagName="ListTemplate" Src="~/News/CtrlNews/ListTemplate.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/News/CtrlNews/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="TypeMenu" Src="~/News/CtrlNews/TypeMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="NWCreamMenu" Src="~/News/CtrlNews/NWCreamMenu.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<table width="100%">
<tr>
<td valign="top" width="25%">
<uc:TypeMenu ID="TypeMenu1" runat="server" />
<uc:NWCreamMenu ID="NWCreamMenu1" runat="server" />
</td>
<td valign="top">
<h2><%= SortName %></h2>
<uc:ListTemplate ID="ListTemplate1" runat="server" />
<uc:PageTool ID="PageTool1" runat="server" />
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
