<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/HtmlCreater/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/HtmlCreater/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<h3>页面生成</h3>
<p><a href="/HtmlCreater/SysMgt/AdminIndex.aspx">管理首页</a> <a href="/HtmlCreater/SysMgt/HtmlCreatList.aspx">生成列表</a> <a href="/HtmlCreater/BasicMgt/HtmlCreatPro.aspx">批量生成</a></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
