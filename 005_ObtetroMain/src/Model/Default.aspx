<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Main/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Main/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<form id="form1" runat="server">
<div id="HeadModel" runat="server"></div>
<table width="100%"><tr>
<td valign="top"><div id="LeftModel" runat="server"></div></td>
<td valign="top"><div id="RightModel" runat="server"></div></td>
</tr></table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
