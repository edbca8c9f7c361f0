<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_ModelPageMgt_1" %>
<table class="Form">
<tr><td>页面名称</td><td><asp:TextBox ID="txtPageName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtPageName0" runat="server" ControlToValidate="txtPageName" ErrorMessage="请输入页面名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtPageName1" runat="server" ControlToValidate="txtPageName" ValidationExpression="^[A-Za-z0-9_]{1,50}$" ErrorMessage="页面名称只能是字母、数字和下划线" Display="Dynamic" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtPageInfo" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtPageInfo0" runat="server" ControlToValidate="txtPageInfo" ErrorMessage="请输入说明" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
