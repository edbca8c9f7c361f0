<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_WebInfoMgt_1" %>
<table class="Form">
<tr><td>标题</td><td><asp:TextBox ID="txtTitle" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtTitle0" runat="server" ControlToValidate="txtTitle" ErrorMessage="请输入标题" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtTitle1" runat="server" ControlToValidate="txtTitle" ValidationExpression="^[^<>']{1,100}$" ErrorMessage="标题不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
