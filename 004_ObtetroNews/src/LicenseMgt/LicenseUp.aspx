<%@ Page Language="C#" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/News/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/News/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/News/MiniCtrl/MiniFoot.ascx" %>
<html>
<head><title>证书</title></head>
<body>
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<p><a href="/Main/LicenseMgt/LicenseUp.aspx">上传证书</a></p>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</body>
</html>
