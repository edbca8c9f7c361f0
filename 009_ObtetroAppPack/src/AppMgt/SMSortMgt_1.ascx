<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.AppMgt.AppMgt_SMSortMgt_1" %>
<p><a href="SMItemList.aspx">地图列表</a> <a href="SMSortList.aspx?SMItemID=<%= Request.QueryString["SMItemID"] %>">分类列表</a></p>
<table>
<tr><td>地图</td><td><asp:Label ID="lblSMItemID" runat="server" /></td></tr>
<tr><td>上级分类</td><td><asp:Label ID="lblParentID" runat="server" /></td></tr>
<tr><td>分类名称</td><td><asp:TextBox ID="txtSortName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtSortName0" runat="server" ControlToValidate="txtSortName" ErrorMessage="请填写分类名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtSortName1" runat="server" ControlToValidate="txtSortName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="分类名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>链接地址</td><td><asp:TextBox ID="txtLinkUrl" runat="server" MaxLength="200" />
<asp:RegularExpressionValidator ID="EtxtLinkUrl1" runat="server" ControlToValidate="txtLinkUrl" ValidationExpression="^[^<>']{0,200}$" ErrorMessage="链接地址不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>打开方式</td><td><asp:RadioButtonList ID="rblTargetMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">本页</asp:ListItem><asp:ListItem Value="1">新窗</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
