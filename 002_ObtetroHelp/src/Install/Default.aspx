<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.Install.Install_Default" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/Help/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/Help/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/Help/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/Help/MiniCtrl/MiniFoot.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step1" Src="~/Help/InstallCtrl/Step1.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step2" Src="~/Help/InstallCtrl/Step2.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step3" Src="~/Help/InstallCtrl/Step3.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step4" Src="~/Help/InstallCtrl/Step4.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step5" Src="~/Help/InstallCtrl/Step5.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step6" Src="~/Help/InstallCtrl/Step6.ascx" %>
<html>
<head><title>帮助安装向导</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<table>
<tr>
<td valign="top"><uc:MiniLeft ID="MiniLeft1" runat="server" /></td>
<td valign="top">
<h2>帮助安装向导：第 <%= Step %> 步</h2>
<p class="ErrMsg"><%= Session["ErrMsg"] %></p>
<uc:Step1 ID="Step1_1" runat="server" Visible="false" />
<uc:Step2 ID="Step2_1" runat="server" Visible="false" />
<uc:Step3 ID="Step3_1" runat="server" Visible="false" />
<uc:Step4 ID="Step4_1" runat="server" Visible="false" />
<uc:Step5 ID="Step5_1" runat="server" Visible="false" />
<uc:Step6 ID="Step6_1" runat="server" Visible="false" />
</td>
</tr>
</table>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
