<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack._Message" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/FeedBack/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/FeedBack/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<p><a href="/FeedBack/Default.aspx">返回反馈</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
