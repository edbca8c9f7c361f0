<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteServiceMgt_1" %>
<table class="Form">
<tr><td>服务编号</td><td><asp:TextBox ID="txtSiteServiceID" runat="server" />
<asp:RequiredFieldValidator ID="RtxtSiteServiceID0" runat="server" ControlToValidate="txtSiteServiceID" ErrorMessage="请输入服务编号" Display="Dynamic" /></td></tr>
<tr><td>服务名称</td><td><asp:TextBox ID="txtServiceName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtServiceName0" runat="server" ControlToValidate="txtServiceName" ErrorMessage="请输入服务名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtServiceName1" runat="server" ControlToValidate="txtServiceName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="服务名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>状态</td><td><asp:RadioButtonList ID="rblIsOpen" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
