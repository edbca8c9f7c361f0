<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_WebItemMgt_1" %>
<table class="Form">
<tr><td>项目ID</td><td><asp:TextBox ID="txtWebItemID" runat="server" MaxLength="9" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtWebItemID" ErrorMessage="请输入项目ID" Display="Dynamic" /></td></tr>
<tr><td>项目名称</td><td><asp:TextBox ID="txtItemName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtItemName0" runat="server" ControlToValidate="txtItemName" ErrorMessage="请输入项目名称" Display="Dynamic" /></td></tr>
<tr><td>目录</td><td><asp:TextBox ID="txtItemClip" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtItemClip" ErrorMessage="请输入目录" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
