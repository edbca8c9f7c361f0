<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRItemMgt_1" %>
<table class="Form">
<tr><td>项目名称</td><td><asp:TextBox ID="txtItemName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtItemName0" runat="server" ControlToValidate="txtItemName" ErrorMessage="请输入项目名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtItemName1" runat="server" ControlToValidate="txtItemName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="项目名称不能含有&lt;&gt;'，最多50字" Display="Dynamic" /></td></tr>
<tr><td>简介</td><td><asp:TextBox ID="txtItemIntro" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="EtxtItemIntro1" runat="server" ControlToValidate="txtItemIntro" ValidationExpression="^[^<>']{0,1000}$" ErrorMessage="简介不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" />
<asp:RegularExpressionValidator ID="EtxtMemo1" runat="server" ControlToValidate="txtMemo" ValidationExpression="^[^<>']{0,1000}$" ErrorMessage="备注不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
