<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.Product.Product_COPSearch" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/COProduct/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/COProduct/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/COProduct/CtrlCOP/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="ListTemplate" Src="~/COProduct/CtrlCOP/ListTemplate.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageTool" Src="~/COProduct/SiteGeneral/PageTool.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<form id="form1" runat="server">
<h2>搜索：<%= Server.HtmlEncode(ShowKey ?? "") %>（共 <%= intTotalCount %> 条）</h2>
<uc:ListTemplate ID="ListTemplate1" runat="server" />
<uc:PageTool ID="PageTool1" runat="server" />
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
