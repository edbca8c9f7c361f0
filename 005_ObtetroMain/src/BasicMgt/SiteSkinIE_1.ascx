<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteSkinIE_1" %>
<% if (SiteSkinID != 0) { %>
<p>皮肤 <%= SiteSkinID %> <%= SkinName %> 已导出为 <%= SkinName %>.zip</p>
<% } %>
<table class="Form">
<tr><td>导出</td><td><asp:Button ID="btnDown" runat="server" Text="下载皮肤包" OnClick="btnDown_Click" /></td></tr>
<tr><td>导入皮肤(zip)</td><td><input type="file" id="FileUp" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnImport" runat="server" Text="导入" OnClick="btnImport_Click" /></td></tr>
</table>
