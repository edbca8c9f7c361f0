<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.UserSet.UserSet_UserSignIn_1" %>
<%@ Register TagPrefix="uc" TagName="NoiseImage" Src="~/Main/AjaxFileInfo/NoiseImage.ascx" %>
<table class="SignIn">
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox ID="txtCode" runat="server" /> <uc:NoiseImage ID="NoiseImage1" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="登录" OnClick="btnSend_Click" />
<asp:Button ID="btnReg" runat="server" Text="注册" OnClick="btnReg_Click" /></td></tr>
</table>
