<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_IconMgt_1" %>
<table class="Form">
<tr><td>类型</td><td><asp:TextBox ID="txtIconType" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtIconType0" runat="server" ControlToValidate="txtIconType" ErrorMessage="请输入类型" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtIconType1" runat="server" ControlToValidate="txtIconType" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="类型不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>名称</td><td><asp:TextBox ID="txtIconName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtIconName0" runat="server" ControlToValidate="txtIconName" ErrorMessage="请输入名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtIconName1" runat="server" ControlToValidate="txtIconName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>图标文件</td><td><asp:TextBox ID="txtIconFile" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtIconFile0" runat="server" ControlToValidate="txtIconFile" ErrorMessage="请输入图标文件" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtIconFile1" runat="server" ControlToValidate="txtIconFile" ValidationExpression="^[^<>']{1,100}$" ErrorMessage="图标文件不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
