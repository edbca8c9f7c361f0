<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelIE_1" %>
<table class="Form">
<tr><td>模版文件(zip)</td><td><input type="file" id="FileUp" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnImport" runat="server" Text="导入" OnClick="btnImport_Click" /></td></tr>
</table>
