<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelSetUp_1" %>
<table class="Form">
<tr><td>模版</td><td><%= SiteModelID %> <%= ModelName %></td></tr>
<tr><td>使用中</td><td><%= IsDefault == 1 ? "是" : "否" %></td></tr>
<tr><td>排序</td><td><%= ListOrder %></td></tr>
<tr><td></td><td><asp:Button ID="btnSetUp" runat="server" Text="安装模版" OnClick="btnSetUp_Click" /></td></tr>
</table>
