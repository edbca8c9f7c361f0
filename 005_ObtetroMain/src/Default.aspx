<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Main/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Main/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="ToolTypeList" Src="~/Main/CtrlSys/ToolTypeList_2.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<div id="HeadModel" runat="server" class="HeadModel"></div>
<table width="100%">
<tr>
<td valign="top" width="20%"><uc:ToolTypeList ID="ToolTypeList1" runat="server" /></td>
<td valign="top"><div id="LeftModel" runat="server" class="LeftModel"></div></td>
<td valign="top"><div id="RightModel" runat="server" class="RightModel"></div></td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
