<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SysMgt.SysMgt_HtmlCreatMgt_1" %>
<table class="Form">
<tr><td>名称</td><td><asp:TextBox ID="txtPageName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtPageName0" runat="server" ControlToValidate="txtPageName" ErrorMessage="请填写名称" Display="Dynamic" /></td></tr>
<tr><td>动态页</td><td><asp:TextBox ID="txtBasePage" runat="server" MaxLength="200" Columns="50" />
<asp:RequiredFieldValidator ID="RtxtBasePage0" runat="server" ControlToValidate="txtBasePage" ErrorMessage="请填写动态页" Display="Dynamic" /></td></tr>
<tr><td>参数名</td><td><asp:TextBox ID="txtPageParam" runat="server" MaxLength="200" /></td></tr>
<tr><td>生成方式</td><td><asp:RadioButtonList ID="rblPageMode" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0" Selected="True">单页</asp:ListItem>
<asp:ListItem Value="1">列表</asp:ListItem>
<asp:ListItem Value="2">列表分页</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>列表SQL</td><td><asp:TextBox ID="txtTtlConSql" runat="server" TextMode="MultiLine" Rows="3" Columns="50" /></td></tr>
<tr><td>页码规则</td><td><asp:TextBox ID="txtPageRule" runat="server" MaxLength="200" Columns="50" /></td></tr>
<tr><td>查找</td><td><asp:TextBox ID="txtLookFor" runat="server" MaxLength="200" Columns="50" /></td></tr>
<tr><td>替换为</td><td><asp:TextBox ID="txtSendTo" runat="server" MaxLength="200" Columns="50" /></td></tr>
<tr><td>项目</td><td><asp:DropDownList ID="ddlWebItemID" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
