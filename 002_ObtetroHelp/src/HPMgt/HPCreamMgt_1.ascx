<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.HPMgt.HPMgt_HPCreamMgt_1" %>
<table>
<tr><td>文章</td><td><asp:Label ID="lblHPArticleID" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="推荐" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
