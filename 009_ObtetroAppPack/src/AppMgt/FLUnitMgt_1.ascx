<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.AppMgt.AppMgt_FLUnitMgt_1" %>
<p><a href="FLItemList.aspx">链接组列表</a> 链接组：<asp:Label ID="lblFLItemID" runat="server" /></p>
<table>
<tr><td>链接名称</td><td><asp:TextBox ID="txtLinkName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtLinkName0" runat="server" ControlToValidate="txtLinkName" ErrorMessage="请填写链接名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtLinkName1" runat="server" ControlToValidate="txtLinkName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="链接名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>链接地址</td><td><asp:TextBox ID="txtLinkUrl" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtLinkUrl0" runat="server" ControlToValidate="txtLinkUrl" ErrorMessage="请填写链接地址" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtLinkUrl1" runat="server" ControlToValidate="txtLinkUrl" ValidationExpression="^[^<>']{1,200}$" ErrorMessage="链接地址不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>打开方式</td><td><asp:RadioButtonList ID="rblTargetMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">本页</asp:ListItem><asp:ListItem Value="1">新窗</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
