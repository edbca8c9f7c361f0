<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.BasicMgt.BasicMgt_SiteMenuMgt_1" %>
<p><a href="SiteMenuItem.aspx">从帮助分类添加菜单</a></p>
<table>
<tr><td>菜单名称</td><td><asp:TextBox ID="txtMenuName" runat="server" /></td></tr>
<tr><td>链接地址</td><td><asp:TextBox ID="txtLinkUrl" runat="server" /></td></tr>
<tr><td>打开方式</td><td><asp:RadioButtonList ID="rblTargetMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">本窗口</asp:ListItem><asp:ListItem Value="1">新窗口</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示位置</td><td><asp:RadioButtonList ID="rblShowMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">导航</asp:ListItem><asp:ListItem Value="2">页尾</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
