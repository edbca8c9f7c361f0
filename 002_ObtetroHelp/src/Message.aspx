<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Help/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Help/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/Help/CtrlHelp/SearchHead.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<p><a href="/Help/Topic/HelpIndex.aspx">帮助首页</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
