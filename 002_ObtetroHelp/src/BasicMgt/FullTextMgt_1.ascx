<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.BasicMgt.BasicMgt_FullTextMgt_1" %>
<table>
<tr><td>全文索引</td><td><%= IsFullTextOpen ? "已开启" : "未开启" %></td><td><asp:Button ID="btnIsFullText" runat="server" Text="开启" OnClick="btnIsFullText_Click" /></td></tr>
<tr><td>完全填充</td><td></td><td><asp:Button ID="btnFull" runat="server" Text="完全填充" OnClick="btnFull_Click" /></td></tr>
<tr><td>增量填充</td><td></td><td><asp:Button ID="btnIn" runat="server" Text="增量填充" OnClick="btnIn_Click" /></td></tr>
</table>
