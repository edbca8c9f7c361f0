<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_SiteMenuMgt_1" %>
<p><a href="SiteMenuList.aspx">菜单列表</a> <a href="SiteMenuItem.aspx">从新闻分类添加</a></p>
<table class="Form">
<tr><td>菜单名称</td><td><asp:TextBox ID="txtMenuName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtMenuName0" runat="server" ControlToValidate="txtMenuName" ErrorMessage="请输入菜单名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtMenuName1" runat="server" ControlToValidate="txtMenuName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="菜单名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>链接地址</td><td><asp:TextBox ID="txtLinkUrl" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtLinkUrl0" runat="server" ControlToValidate="txtLinkUrl" ErrorMessage="请输入链接地址" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtLinkUrl1" runat="server" ControlToValidate="txtLinkUrl" ValidationExpression="^[^<>']{1,200}$" ErrorMessage="链接地址不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>链接目标</td><td><asp:RadioButtonList ID="rblTargetMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">本页</asp:ListItem><asp:ListItem Value="1">新窗</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示位置</td><td><asp:RadioButtonList ID="rblShowMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">页首</asp:ListItem><asp:ListItem Value="2">页尾</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
