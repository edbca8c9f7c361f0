<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.MiniMessage" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/Hire/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/Hire/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/Hire/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/Hire/MiniCtrl/MiniFoot.ascx" %>
<html>
<head><title>MiniMessage</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<p class="ErrMsg"><%= Session["ErrMsg"] %></p>
<table>
<tr>
<td valign="top"><uc:MiniLeft ID="MiniLeft1" runat="server" /></td>
</tr>
</table>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
