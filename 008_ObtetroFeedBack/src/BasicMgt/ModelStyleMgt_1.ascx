<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.BasicMgt.BasicMgt_ModelStyleMgt_1" %>
<p><a href="ModelStyleList.aspx">样式列表</a> <%= ItemName %></p>
<table>
<tr><td>样式编号</td><td><asp:TextBox ID="txtStyleNo" runat="server" MaxLength="3" />
<asp:RequiredFieldValidator ID="RtxtStyleNo0" runat="server" ControlToValidate="txtStyleNo" ErrorMessage="请填写样式编号" Display="Dynamic" /></td></tr>
<tr><td>样式代码</td><td><asp:TextBox ID="txtStyleCode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" />
<asp:RequiredFieldValidator ID="RtxtStyleCode0" runat="server" ControlToValidate="txtStyleCode" ErrorMessage="请填写样式代码" Display="Dynamic" /></td></tr>
<tr><td>绑定字段</td><td><asp:TextBox ID="txtTableColumn" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtTableColumn0" runat="server" ControlToValidate="txtTableColumn" ErrorMessage="请填写绑定字段" Display="Dynamic" /></td></tr>
<tr><td>样式图标(gif)</td><td><input type="file" id="StyleIcon" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
