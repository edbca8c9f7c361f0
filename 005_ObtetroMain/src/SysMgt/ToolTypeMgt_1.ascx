<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolTypeMgt_1" %>
<table class="Form">
<tr><td>功能组ID</td><td><asp:TextBox ID="txtToolTypeID" runat="server" MaxLength="9" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtToolTypeID" ErrorMessage="请输入功能组ID" Display="Dynamic" /></td></tr>
<tr><td>功能组名称</td><td><asp:TextBox ID="txtToolTypeName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtToolTypeName0" runat="server" ControlToValidate="txtToolTypeName" ErrorMessage="请输入功能组名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtToolTypeName1" runat="server" ControlToValidate="txtToolTypeName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="功能组名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td>图标</td><td><asp:DropDownList ID="ddlIcon" runat="server" /></td></tr>
<tr><td>显示</td><td><asp:RadioButtonList ID="rblIsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">显示</asp:ListItem><asp:ListItem Value="False">隐藏</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
