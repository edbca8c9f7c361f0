<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.UserMgt.UserMgt_UserPassMgt_1" %>
<table>
<tr><td>原密码</td><td><asp:TextBox ID="txtOldPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtOldPass" ErrorMessage="请填写原密码" Display="Dynamic" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RtxtPassword0" runat="server" ControlToValidate="txtPassword" ErrorMessage="请填写新密码" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtPassword2" runat="server" ControlToValidate="txtPassword" ErrorMessage="密码应在4到20位之间" ValidationExpression="[\s\S]{4,20}" Display="Dynamic" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox ID="RePass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RRePass1" runat="server" ControlToValidate="RePass" ErrorMessage="请再次填写新密码" Display="Dynamic" />
<asp:CompareValidator ID="CtxtPassword1" runat="server" ControlToValidate="RePass" ControlToCompare="txtPassword" ErrorMessage="两次填写的密码不一致" Display="Dynamic" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="修改" OnClick="btnSend_Click" /></td></tr>
</table>
