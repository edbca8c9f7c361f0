<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater._Message" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/HtmlCreater/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/HtmlCreater/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<p><a href="/HtmlCreater/Default.aspx">返回</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
