<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBObjectMgt_1" %>
<p><a href="FBObjectList.aspx">对象列表</a></p>
<table>
<tr><td>对象名称</td><td><asp:TextBox ID="txtObjectName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtObjectName0" runat="server" ControlToValidate="txtObjectName" ErrorMessage="请填写对象名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtObjectName1" runat="server" ControlToValidate="txtObjectName" ValidationExpression="[\s\S]{1,50}" ErrorMessage="对象名称最多50字" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
