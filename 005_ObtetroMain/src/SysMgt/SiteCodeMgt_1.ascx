<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteCodeMgt_1" %>
<table class="Form">
<tr><td>代码编号</td><td><asp:TextBox ID="txtSiteCodeNo" runat="server" MaxLength="9" /></td></tr>
<tr><td>代码名称</td><td><asp:TextBox ID="txtCodeName" runat="server" MaxLength="50" /></td></tr>
<tr><td>代码内容</td><td><asp:TextBox ID="txtCodeBody" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><td>默认代码</td><td><asp:TextBox ID="txtDefaultCode" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></td></tr>
<tr><td>状态</td><td><asp:RadioButtonList ID="rblOpenStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">开启</asp:ListItem><asp:ListItem Value="0">关闭</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>所属项目</td><td><asp:DropDownList ID="ddlWebItemID" runat="server" /></td></tr>
<tr><td>规则</td><td><asp:RadioButtonList ID="rblIsRule" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0" Selected="True">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
