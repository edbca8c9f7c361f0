<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteFileUp_1" %>
<table class="Form">
<tr><td>模块</td><td><asp:DropDownList ID="ddlWebItemID" runat="server" /></td></tr>
<tr><td>文件名</td><td><asp:TextBox ID="txtImgName" runat="server" MaxLength="200" />
<asp:RequiredFieldValidator ID="RtxtImgName0" runat="server" ControlToValidate="txtImgName" ErrorMessage="请输入文件名" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtImgName1" runat="server" ControlToValidate="txtImgName" ValidationExpression="^[^<>']{1,200}$" ErrorMessage="文件名不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>文件</td><td><input type="file" id="FileImg" runat="server" />
<% if (!String.IsNullOrEmpty(ImgUrl)) { %><a href="<%= ImgUrl %>"><%= ImgUrl %></a> (<%= FileExt %>)<% } %></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="上传" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
