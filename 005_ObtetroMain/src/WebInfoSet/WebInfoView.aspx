<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.WebInfoSet.WebInfoSet_WebInfoView" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Main/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Main/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="WebInfoLeft" Src="~/Main/CtrlWebInfo/WebInfoLeft.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<table width="100%">
<tr>
<td valign="top" width="20%"><uc:WebInfoLeft ID="WebInfoLeft1" runat="server" /></td>
<td valign="top">
<h2 class="WebInfoTitle"><%= Title %></h2>
<div class="WebInfoContent"><%= Content %></div>
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
