<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats._Message" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/SiteStats/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/SiteStats/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<p><a href="/SiteStats/Default.aspx">返回统计</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
