<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRTypeMgt_1" %>
<table class="Form">
<tr><td>所属项目</td><td><asp:Label ID="lblHRItemID" runat="server" /></td></tr>
<tr><td>类型名称</td><td><asp:TextBox ID="txtTypeName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtTypeName0" runat="server" ControlToValidate="txtTypeName" ErrorMessage="请输入类型名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtTypeName1" runat="server" ControlToValidate="txtTypeName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="类型名称不能含有&lt;&gt;'，最多50字" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
