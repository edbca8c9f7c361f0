<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_MessageSetMgt_1" %>
<table class="Form">
<tr><td>信息ID</td><td><asp:TextBox ID="txtMessageSetID" runat="server" MaxLength="9" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="txtMemo" runat="server" MaxLength="200" /></td></tr>
<tr><td>图标</td><td><asp:DropDownList ID="ddlIcon" runat="server" /></td></tr>
<tr><td>类型</td><td><asp:RadioButtonList ID="rblMessageType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">成功</asp:ListItem><asp:ListItem Value="2">错误</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
