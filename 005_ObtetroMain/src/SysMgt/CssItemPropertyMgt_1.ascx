<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemPropertyMgt_1" %>
<table class="Form">
<tr><td>皮肤</td><td><asp:Label ID="lblSiteSkinID" runat="server" /></td></tr>
<tr><td>Css项目</td><td><asp:DropDownList ID="ddlCssItem" runat="server" /></td></tr>
<tr><td>属性名称</td><td><asp:TextBox ID="txtPropertyName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtPropertyName0" runat="server" ControlToValidate="txtPropertyName" ErrorMessage="请输入属性名称" Display="Dynamic" /></td></tr>
<tr><td>属性值</td><td><asp:TextBox ID="txtPropertyValue" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtPropertyValue0" runat="server" ControlToValidate="txtPropertyValue" ErrorMessage="请输入属性值" Display="Dynamic" /></td></tr>
<tr><td>表单名称</td><td><asp:TextBox ID="txtFormName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtFormName0" runat="server" ControlToValidate="txtFormName" ErrorMessage="请输入表单名称" Display="Dynamic" /></td></tr>
<tr><td>表单代码</td><td><asp:TextBox ID="txtFormCode" runat="server" TextMode="MultiLine" Rows="3" Columns="50" />
<asp:RequiredFieldValidator ID="RtxtFormCode0" runat="server" ControlToValidate="txtFormCode" ErrorMessage="请输入表单代码" Display="Dynamic" /></td></tr>
<tr><td>代码值</td><td><asp:TextBox ID="txtCodeValue" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtCodeValue0" runat="server" ControlToValidate="txtCodeValue" ErrorMessage="请输入代码值" Display="Dynamic" /></td></tr>
<tr><td>默认值</td><td><asp:TextBox ID="txtDefaultValue" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtDefaultValue0" runat="server" ControlToValidate="txtDefaultValue" ErrorMessage="请输入默认值" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
