<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Hire/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Hire/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<h3>招聘</h3>
<ul>
<li><a href="/Hire/HRSet/HRIndex.aspx">招聘职位</a></li>
<li><a href="/Hire/MiniDefault.aspx">招聘管理</a></li>
</ul>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
