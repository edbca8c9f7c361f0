<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UnInstallMgt_1" %>
<table class="Form">
<tr><td>模块</td><td><%= WebItemID %> <%= ItemName %></td></tr>
<tr><td>目录</td><td>/<%= ItemClip %></td></tr>
<tr><td>状态</td><td><%= IsDel == 0 ? "已安装" : "已卸载" %></td></tr>
<tr><td></td><td><asp:Button ID="btnUninstall" runat="server" Text="卸载" OnClick="btnUninstall_Click" />
<asp:Button ID="btnDel" runat="server" Text="删除" OnClick="btnDel_Click" Visible="false" /></td></tr>
</table>
