<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBItemMgt_1" %>
<p><a href="FBItemList.aspx">项目列表</a></p>
<table>
<tr><td>项目名称</td><td><asp:TextBox ID="txtItemName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtItemName0" runat="server" ControlToValidate="txtItemName" ErrorMessage="请填写项目名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtItemName1" runat="server" ControlToValidate="txtItemName" ValidationExpression="[\s\S]{1,50}" ErrorMessage="项目名称最多50字" Display="Dynamic" /></td></tr>
<tr><td>项目说明</td><td><asp:TextBox ID="txtItemInfo" runat="server" TextMode="MultiLine" Rows="4" Columns="50" />
<asp:RegularExpressionValidator ID="EtxtItemInfo1" runat="server" ControlToValidate="txtItemInfo" ValidationExpression="[\s\S]{0,1000}" ErrorMessage="项目说明最多1000字" Display="Dynamic" /></td></tr>
<tr><td>显示留言</td><td><asp:RadioButtonList ID="rblStatus" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="1" Selected="True">全部留言</asp:ListItem>
<asp:ListItem Value="2">已回复留言</asp:ListItem>
<asp:ListItem Value="0">不显示</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>反馈对象</td><td><asp:CheckBoxList ID="cblFBObject" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
