<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.LicenseMgt.LicenseMgt_LicenseUp" %>
<%@ Register TagPrefix="uc" TagName="MiniHead" Src="~/Main/MiniCtrl/MiniHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniMessage" Src="~/Main/MiniCtrl/MiniMessage.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniLeft" Src="~/Main/MiniCtrl/MiniLeft.ascx" %>
<%@ Register TagPrefix="uc" TagName="MiniFoot" Src="~/Main/MiniCtrl/MiniFoot.ascx" %>
<%@ Register TagPrefix="uc" TagName="NoiseImage" Src="~/Main/AjaxFileInfo/NoiseImage.ascx" %>
<html>
<head><title>证书上传</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:MiniHead ID="MiniHead1" runat="server" />
<uc:MiniMessage ID="MiniMessage1" runat="server" />
<table>
<tr>
<td valign="top"><uc:MiniLeft ID="MiniLeft1" runat="server" /></td>
<td valign="top">
<table class="LicenseUp">
<tr><td>项目</td><td><%= ItemClip %></td></tr>
<tr><td>管理员</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td>证书文件</td><td><input type="file" id="FileUp" runat="server" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtCode" runat="server" /> <uc:NoiseImage ID="NoiseImage1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="上传" OnClick="btnSend_Click" /></td></tr>
</table>
</td>
</tr>
</table>
<uc:MiniFoot ID="MiniFoot1" runat="server" />
</form>
</body>
</html>
