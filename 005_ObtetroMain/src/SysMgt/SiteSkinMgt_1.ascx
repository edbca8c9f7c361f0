<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteSkinMgt_1" %>
<table class="Form">
<tr><td>皮肤名称</td><td><asp:TextBox ID="txtSkinName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtSkinName0" runat="server" ControlToValidate="txtSkinName" ErrorMessage="请输入皮肤名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtSkinName1" runat="server" ControlToValidate="txtSkinName" ValidationExpression="^[^<>']{1,50}$" ErrorMessage="皮肤名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>版本</td><td><asp:TextBox ID="txtSkinVersion" runat="server" MaxLength="20" />
<asp:RequiredFieldValidator ID="RtxtSkinVersion0" runat="server" ControlToValidate="txtSkinVersion" ErrorMessage="请输入版本" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtSkinVersion1" runat="server" ControlToValidate="txtSkinVersion" ValidationExpression="^[^<>']{1,20}$" ErrorMessage="版本不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>大样图(jpg)</td><td><input type="file" id="BigFileImg" runat="server" />
<% if (!String.IsNullOrEmpty(ImgExt)) { %><img src="<%= BigImgUri %>" alt="" width="120" /><% } %></td></tr>
<tr><td>小样图(jpg)</td><td><input type="file" id="TinyFileImg" runat="server" />
<% if (!String.IsNullOrEmpty(ImgExt)) { %><img src="<%= TinyImgUri %>" alt="" width="60" /><% } %></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
