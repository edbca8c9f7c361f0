<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/Help/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/Help/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/Help/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/Help/MiniCtrl/MiniFoot.ascx" %>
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
<td valign="top"><a href="/Help/Topic/HelpIndex.aspx">帮助首页</a> <a href="/Main/MiniDefault.aspx">登录</a></td>
</tr>
</table>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
