<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.AppMgt.AppMgt_FLItemMgt_1" %>
<p><a href="FLItemList.aspx">链接组列表</a></p>
<table>
<tr><td>链接组名称</td><td><asp:TextBox ID="txtItemName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtItemName0" runat="server" ControlToValidate="txtItemName" ErrorMessage="请填写名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtItemName1" runat="server" ControlToValidate="txtItemName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
