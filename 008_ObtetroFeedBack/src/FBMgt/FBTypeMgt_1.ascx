<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTypeMgt_1" %>
<table>
<tr><td>所属项目</td><td><asp:Label ID="lblFBItemID" runat="server" /></td></tr>
<tr><td>类型名称</td><td><asp:TextBox ID="txtTypeName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtTypeName0" runat="server" ControlToValidate="txtTypeName" ErrorMessage="请填写类型名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtTypeName1" runat="server" ControlToValidate="txtTypeName" ValidationExpression="[\s\S]{1,50}" ErrorMessage="类型名称最多50字" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
