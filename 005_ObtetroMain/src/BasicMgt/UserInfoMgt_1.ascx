<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserInfoMgt_1" %>
<p>用户权限：<%= UserPowerName %></p>
<table class="Form">
<tr><td>用户名</td><td><asp:TextBox ID="txtUserName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtUserName0" runat="server" ControlToValidate="txtUserName" ErrorMessage="请输入用户名" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtUserName1" runat="server" ControlToValidate="txtUserName" ValidationExpression="^[^<>']{2,50}$" ErrorMessage="用户名为2到50个字符，不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RtxtPassword0" runat="server" ControlToValidate="txtPassword" ErrorMessage="请输入密码" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtPassword2" runat="server" ControlToValidate="txtPassword" ValidationExpression="^.{6,50}$" ErrorMessage="密码为6到50个字符" Display="Dynamic" /></td></tr>
<tr><td>重复密码</td><td><asp:TextBox ID="RePass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RRePass1" runat="server" ControlToValidate="RePass" ErrorMessage="请重复密码" Display="Dynamic" />
<asp:CompareValidator ID="CtxtPassword1" runat="server" ControlToValidate="RePass" ControlToCompare="txtPassword" ErrorMessage="两次密码不同" Display="Dynamic" /></td></tr>
<tr><td>Email</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtEmail0" runat="server" ControlToValidate="txtEmail" ErrorMessage="请输入Email" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtEmail1" runat="server" ControlToValidate="txtEmail" ValidationExpression="^[\w.+-]+@[\w-]+(\.[\w-]+)+$" ErrorMessage="Email格式不对" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtEmail2" runat="server" ControlToValidate="txtEmail" ValidationExpression="^.{0,100}$" ErrorMessage="Email太长" Display="Dynamic" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
