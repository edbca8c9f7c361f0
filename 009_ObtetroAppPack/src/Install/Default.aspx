<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.Install.Install_Default" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/AppPack/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/AppPack/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/AppPack/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/AppPack/MiniCtrl/MiniFoot.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step1" Src="~/AppPack/InstallCtrl/Step1.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step2" Src="~/AppPack/InstallCtrl/Step2.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step3" Src="~/AppPack/InstallCtrl/Step3.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step4" Src="~/AppPack/InstallCtrl/Step4.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step5" Src="~/AppPack/InstallCtrl/Step5.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step6" Src="~/AppPack/InstallCtrl/Step6.ascx" %>
<html>
<head><title>安装向导</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<table>
<tr>
<td valign="top"><uc:MiniLeft ID="MiniLeft1" runat="server" /></td>
<td valign="top">
<h2>安装向导：第 <%= Step %> 步</h2>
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
