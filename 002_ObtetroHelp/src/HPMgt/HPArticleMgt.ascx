<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.HPMgt.HPMgt_HPArticleMgt_1" %>
<table>
<tr><td>分类</td><td><asp:Label ID="lblHPSortID" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="txtCaption" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtMatter" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
