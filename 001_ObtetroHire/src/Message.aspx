<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire._Message" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Hire/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Hire/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<p><a href="/Hire/HRSet/HRIndex.aspx">返回招聘</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
