<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemMgt_1" %>
<table class="Form">
<tr><td>项目ID</td><td><asp:TextBox ID="txtCssItemID" runat="server" MaxLength="9" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCssItemID" ErrorMessage="请输入项目ID" Display="Dynamic" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtCssItemID" ValidationExpression="^\d{1,9}$" ErrorMessage="项目ID只能是数字" Display="Dynamic" /></td></tr>
<tr><td>项目名称</td><td><asp:TextBox ID="txtItemName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtItemName0" runat="server" ControlToValidate="txtItemName" ErrorMessage="请输入项目名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtItemName1" runat="server" ControlToValidate="txtItemName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="项目名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>Html代码</td><td><asp:TextBox ID="txtHtmlCode" runat="server" TextMode="MultiLine" Rows="4" Columns="50" />
<asp:RequiredFieldValidator ID="RtxtHtmlCode0" runat="server" ControlToValidate="txtHtmlCode" ErrorMessage="请输入Html代码" Display="Dynamic" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
