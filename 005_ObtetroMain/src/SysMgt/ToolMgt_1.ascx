<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_ToolMgt_1" %>
<table class="Form">
<tr><td>功能ID</td><td><asp:TextBox ID="txtToolID" runat="server" MaxLength="9" /></td></tr>
<tr><td>功能名称</td><td><asp:TextBox ID="txtToolName" runat="server" MaxLength="50" /></td></tr>
<tr><td>地址</td><td><asp:TextBox ID="txtToolUrl" runat="server" MaxLength="200" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td>图标</td><td><asp:DropDownList ID="ddlIcon" runat="server" /></td></tr>
<tr><td>显示</td><td><asp:RadioButtonList ID="rblIsShow" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="True" Selected="True">显示</asp:ListItem><asp:ListItem Value="False">隐藏</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
