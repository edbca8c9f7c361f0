<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPCreamMgt_1" %>
<table>
<tr><td>推荐产品</td><td><asp:Label ID="lblCOPItemID" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
