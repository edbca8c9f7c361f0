<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.AppMgt.AppMgt_SMItemMgt_1" %>
<p><a href="SMItemList.aspx">地图列表</a></p>
<table>
<tr><td>地图名称</td><td><asp:TextBox ID="txtItemName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtItemName0" runat="server" ControlToValidate="txtItemName" ErrorMessage="请填写名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtItemName1" runat="server" ControlToValidate="txtItemName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtItemInfo" runat="server" TextMode="MultiLine" Rows="3" Columns="50" />
<asp:RegularExpressionValidator ID="EtxtItemInfo1" runat="server" ControlToValidate="txtItemInfo" ValidationExpression="[\s\S]{0,500}" ErrorMessage="说明最多500字" Display="Dynamic" /></td></tr>
<tr><td>排列</td><td><asp:RadioButtonList ID="rblSortStyle" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">横排</asp:ListItem><asp:ListItem Value="1">竖排</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
