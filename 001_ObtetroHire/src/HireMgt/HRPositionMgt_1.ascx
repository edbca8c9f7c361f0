<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRPositionMgt_1" %>
<table class="Form">
<tr><td>职位类型</td><td><asp:Label ID="lblHRTypeID" runat="server" /></td></tr>
<tr><td>职位名称</td><td><asp:TextBox ID="txtPositionName" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtPositionName0" runat="server" ControlToValidate="txtPositionName" ErrorMessage="请输入职位名称" Display="Dynamic" /></td></tr>
<tr><td>职位要求</td><td><asp:TextBox ID="txtMatter" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>开始日期</td><td><asp:TextBox ID="txtStartDate" runat="server" /></td></tr>
<tr><td>结束日期</td><td><asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
