<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.Register.Register_Register" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Main/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Main/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="NoiseImage" Src="~/Main/AjaxFileInfo/NoiseImage.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<form id="RegForm" method="post" action="/Main/Register/Register.aspx">
<table class="Register">
<tr><td>用户名</td><td><input type="text" name="txtUserName" /> <a href="/Main/AjaxFileInfo/UserNameChk.aspx" target="_blank">检查用户名</a></td></tr>
<tr><td>密码</td><td><input type="password" name="txtPassword" /></td></tr>
<tr><td>电子邮件</td><td><input type="text" name="txtEmail" /></td></tr>
<tr><td>验证码</td><td><input type="text" name="txtCode" /> <uc:NoiseImage ID="NoiseImage1" runat="server" /></td></tr>
<tr><td></td><td><input type="submit" name="btnSend" value="注册" /></td></tr>
</table>
</form>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
