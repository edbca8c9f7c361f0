<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelMgt_1" %>
<table class="Form">
<tr><td>模版名称</td><td><asp:TextBox ID="txtModelName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtModelName0" runat="server" ControlToValidate="txtModelName" ErrorMessage="请输入模版名称" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
