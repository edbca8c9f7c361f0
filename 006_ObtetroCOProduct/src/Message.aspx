<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/COProduct/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/COProduct/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" SiteTitle="信息" />
<body>
<form id="form1" runat="server">
<p><a href="/COProduct/Product/COPIndex.aspx">返回产品首页</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
