<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.BasicMgt.BasicMgt_ModelStyleMgt_1" %>
<h4><%= ItemName %></h4>
<table>
<tr><td>样式号</td><td><asp:TextBox ID="txtStyleNo" runat="server" /></td></tr>
<tr><td>样式代码</td><td><asp:TextBox ID="txtStyleCode" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><td>绑定字段</td><td><asp:TextBox ID="txtTableColumn" runat="server" /></td></tr>
<tr><td>样式图标</td><td><input type="file" id="StyleIcon" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
