<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_FullTextMgt_1" %>
<p>新闻全文检索：<%= IsFullTextOpen ? "已开启" : "已关闭" %> <asp:Button ID="btnIsFullText" runat="server" OnClick="btnIsFullText_Click" /></p>
<% if (IsFullTextOpen) { %><p>全文索引填充：<% } %>
<asp:Button ID="btnFull" runat="server" Text="完全填充" OnClick="btnFull_Click" />
<asp:Button ID="btnIn" runat="server" Text="增量填充" OnClick="btnIn_Click" />
<% if (IsFullTextOpen) { %></p><% } %>
