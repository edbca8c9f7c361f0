<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/Help/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/Help/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/Help/MiniCtrl/MiniFoot.ascx" %>
<html>
<head><title>证书</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<table>
<tr><td>授权用户</td><td></td></tr>
<tr><td>授权单位</td><td></td></tr>
</table>
<p><a href="/Main/LicenseMgt/LicenseUp.aspx">上传证书</a></p>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
