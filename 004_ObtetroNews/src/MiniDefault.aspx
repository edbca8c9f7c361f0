<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.MiniDefault" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/News/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/News/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/News/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/News/MiniCtrl/MiniFoot.ascx" %>
<html>
<head><title>MiniDefault</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<p class="ErrMsg"><%= Session["ErrMsg"] %></p>
<uc:MiniLeft ID="MiniLeft1" runat="server" />
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
