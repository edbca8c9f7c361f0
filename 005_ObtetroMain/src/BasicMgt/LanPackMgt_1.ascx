<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_LanPackMgt_1" %>
<p>模块：<%= ItemName %></p>
<% if (LanPackID != 0) { %>
<table class="Form">
<tr><td>语言包</td><td><%= LanName %> (<%= DownFile %>.xml)</td></tr>
<tr><td>上传文件(xml)</td><td><input type="file" id="FileUp" runat="server" /> <asp:Button ID="btnImport" runat="server" Text="上传" OnClick="btnImport_Click" /></td></tr>
<tr><td>下载文件</td><td><asp:Button ID="btnDownLoad" runat="server" Text="下载" OnClick="btnDownLoad_Click" /></td></tr>
</table>
<% } %>
<table class="Form">
<tr><td>语言名称</td><td><asp:TextBox ID="txtLanName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtLanName0" runat="server" ControlToValidate="txtLanName" ErrorMessage="请输入语言名称" Display="Dynamic" /></td></tr>
<tr><td>文件名</td><td><asp:TextBox ID="txtXmlName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtXmlName0" runat="server" ControlToValidate="txtXmlName" ErrorMessage="请输入文件名" Display="Dynamic" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
