<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_ModelStyleMgt_1" %>
<p>项目：<%= ItemName %> (<%= WebItemID %>)</p>
<table class="Form">
<tr><td>样式编号</td><td><asp:TextBox ID="txtStyleNo" runat="server" /></td></tr>
<tr><td>样式代码</td><td><asp:TextBox ID="txtStyleCode" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /></td></tr>
<tr><td>字段</td><td><asp:TextBox ID="txtTableColumn" runat="server" /></td></tr>
<tr><td>样式图标</td><td><input type="file" id="StyleIcon" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
