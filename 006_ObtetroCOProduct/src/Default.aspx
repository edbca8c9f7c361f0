<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/COProduct/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/COProduct/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<form id="form1" runat="server">
<h2>产品</h2>
<ul>
<li><a href="/COProduct/Product/COPIndex.aspx">产品首页</a></li>
<li><a href="/COProduct/SysMgt/AdminIndex.aspx">产品管理</a></li>
</ul>
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
