<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.Product.Product_COPIndex" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/COProduct/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/COProduct/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/COProduct/CtrlCOP/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="TypeMenu" Src="~/COProduct/CtrlCOP/TypeMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="COPCreamMenu" Src="~/COProduct/CtrlCOP/COPCreamMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="ListTemplate" Src="~/COProduct/CtrlCOP/ListTemplate.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageTool" Src="~/COProduct/SiteGeneral/PageTool.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<form id="form1" runat="server">
<table width="100%">
<tr>
<td valign="top" width="25%">
<uc:TypeMenu ID="TypeMenu1" runat="server" />
<uc:COPCreamMenu ID="COPCreamMenu1" runat="server" />
</td>
<td valign="top">
<h2><%= Server.HtmlEncode(SortName) %></h2>
<uc:ListTemplate ID="ListTemplate1" runat="server" />
<uc:PageTool ID="PageTool1" runat="server" />
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
