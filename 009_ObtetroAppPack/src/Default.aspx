<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/AppPack/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/AppPack/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<h3>辅助</h3>
<ul>
<li><a href="/AppPack/Service/FriendLink.aspx">友情链接</a></li>
<li><a href="/AppPack/Service/SiteMap.aspx">网站地图</a></li>
</ul>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
