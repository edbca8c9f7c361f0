<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRCreamMgt_1" %>
<table class="Form">
<tr><td>推荐职位</td><td><asp:Label ID="lblHRPositionID" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
