<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.MiniMessage" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/AppPack/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/AppPack/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/AppPack/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/AppPack/MiniCtrl/MiniFoot.ascx" %>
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
