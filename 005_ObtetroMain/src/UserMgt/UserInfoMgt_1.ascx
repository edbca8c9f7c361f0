<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.UserMgt.UserMgt_UserInfoMgt_1" %>
<table>
<tr><td>用户名</td><td><%= Session["UserName"] %></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="txtEmail" runat="server" />
<asp:RequiredFieldValidator ID="RtxtEmail0" runat="server" ControlToValidate="txtEmail" ErrorMessage="请填写电子邮件" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtEmail1" runat="server" ControlToValidate="txtEmail" ErrorMessage="电子邮件格式不正确" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtEmail2" runat="server" ControlToValidate="txtEmail" ErrorMessage="电子邮件不能超过100个字符" ValidationExpression="[\s\S]{0,100}" Display="Dynamic" /></td></tr>
<tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" /></td></tr>
</table>
