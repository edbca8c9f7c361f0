<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack._Message" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/AppPack/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/AppPack/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<p><a href="/AppPack/Default.aspx">返回辅助</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
