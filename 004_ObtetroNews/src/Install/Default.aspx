<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.Install.Install_Default" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/News/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/News/MiniCtrl/MiniFoot.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step1" Src="~/News/InstallCtrl/Step1.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step2" Src="~/News/InstallCtrl/Step2.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step3" Src="~/News/InstallCtrl/Step3.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step4" Src="~/News/InstallCtrl/Step4.ascx" %>
<%@ Register TagPrefix="uc" TagName="Step6" Src="~/News/InstallCtrl/Step6.ascx" %>
<html>
<head><title>新闻安装向导</title></head>
<body>
<form id="form1" runat="server">
<uc:MiniHead ID="MiniHead1" runat="server" />
<h2>新闻安装向导：第 <%= Step %> 步</h2>
<p class="ErrMsg"><%= Session["ErrMsg"] %></p>
<uc:Step1 ID="Step1_1" runat="server" Visible="false" />
<uc:Step2 ID="Step2_1" runat="server" Visible="false" />
<uc:Step3 ID="Step3_1" runat="server" Visible="false" />
<uc:Step4 ID="Step4_1" runat="server" Visible="false" />
<uc:Step6 ID="Step6_1" runat="server" Visible="false" />
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
