<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.Install.Install_Default" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/Hire/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/Hire/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/Hire/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/Hire/MiniCtrl/MiniFoot.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step1" Src="~/Hire/InstallCtrl/Step1.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step2" Src="~/Hire/InstallCtrl/Step2.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step3" Src="~/Hire/InstallCtrl/Step3.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step4" Src="~/Hire/InstallCtrl/Step4.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step6" Src="~/Hire/InstallCtrl/Step6.ascx" %>
<html>
<head><title>招聘安装向导</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<table>
<tr>
<td valign="top"><uc:MiniLeft ID="MiniLeft1" runat="server" /></td>
<td valign="top">
<h2>招聘安装向导：第 <%= Step %> 步</h2>
<p class="ErrMsg"><%= Session["ErrMsg"] %></p>
<uc:Step1 ID="Step1_1" runat="server" Visible="false" />
<uc:Step2 ID="Step2_1" runat="server" Visible="false" />
<uc:Step3 ID="Step3_1" runat="server" Visible="false" />
<uc:Step4 ID="Step4_1" runat="server" Visible="false" />
<uc:Step6 ID="Step6_1" runat="server" Visible="false" />
</td>
</tr>
</table>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
