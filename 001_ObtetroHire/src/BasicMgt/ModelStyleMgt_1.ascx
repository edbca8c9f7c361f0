<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_ModelStyleMgt_1" %>
<table class="Form">
<tr><td>所属模块</td><td><%= ItemName %></td></tr>
<tr><td>样式号</td><td><asp:TextBox ID="txtStyleNo" runat="server" />
<asp:RequiredFieldValidator ID="RtxtStyleNo0" runat="server" ControlToValidate="txtStyleNo" ErrorMessage="请输入样式号" Display="Dynamic" /></td></tr>
<tr><td>样式代码</td><td><asp:TextBox ID="txtStyleCode" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="RtxtStyleCode0" runat="server" ControlToValidate="txtStyleCode" ErrorMessage="请输入样式代码" Display="Dynamic" /></td></tr>
<tr><td>字段</td><td><asp:TextBox ID="txtTableColumn" runat="server" />
<asp:RequiredFieldValidator ID="RtxtTableColumn0" runat="server" ControlToValidate="txtTableColumn" ErrorMessage="请输入字段" Display="Dynamic" /></td></tr>
<tr><td>图标(gif)</td><td><input type="file" id="StyleIcon" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
