<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerMgt_1" %>
<table class="Form">
<tr><td>权限编号</td><td><asp:TextBox ID="txtUserPowerID" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserPowerID" ErrorMessage="请输入权限编号" Display="Dynamic" /></td></tr>
<tr><td>权限名称</td><td><asp:TextBox ID="txtPowerName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtPowerName0" runat="server" ControlToValidate="txtPowerName" ErrorMessage="请输入权限名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtPowerName1" runat="server" ControlToValidate="txtPowerName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="权限名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>说明</td><td><asp:TextBox ID="txtPowerMemo" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtPowerMemo0" runat="server" ControlToValidate="txtPowerMemo" ErrorMessage="请输入说明" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtPowerMemo1" runat="server" ControlToValidate="txtPowerMemo" ValidationExpression="^[^<>']{1,200}$" ErrorMessage="说明不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td>图标</td><td><asp:DropDownList ID="ddlIcon" runat="server" /></td></tr>
<tr><td>显示</td><td><asp:RadioButtonList ID="rblIsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">是</asp:ListItem><asp:ListItem Value="False">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
