<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWCreamMgt_1" %>
<table>
<tr><td>新闻</td><td><asp:Label ID="lblNWTopicID" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
