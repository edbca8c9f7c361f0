<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.BasicMgt.BasicMgt_HtmlCreatPage_1" %>
<table class="Form">
<tr><td>页面地址</td><td><asp:TextBox ID="txtPageName" runat="server" Columns="60" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPageName" ErrorMessage="请填写页面地址" Display="Dynamic" /></td></tr>
</table>
<asp:Button ID="btnCreat" runat="server" Text="生成" OnClick="btnCreat_Click" />
