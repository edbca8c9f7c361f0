<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.MiniDefault" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/HtmlCreater/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/HtmlCreater/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/HtmlCreater/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/HtmlCreater/MiniCtrl/MiniFoot.ascx" %>
<html>
<head><title>MiniDefault</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<table>
<tr>
<td valign="top"><uc:MiniLeft ID="MiniLeft1" runat="server" /></td>
</tr>
</table>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
