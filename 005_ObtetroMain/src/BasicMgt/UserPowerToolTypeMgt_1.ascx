<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerToolTypeMgt_1" %>
<p>权限：<asp:Label ID="lblUserPowerID" runat="server" /></p>
<asp:CheckBoxList ID="cblToolTypeID" runat="server" RepeatColumns="4" />
<asp:Button ID="btnSend" runat="server" Text="保存" OnClick="btnSend_Click" />
<asp:GridView ID="gvList" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:BoundField DataField="ToolTypeID" HeaderText="ID" />
<asp:BoundField DataField="ToolTypeName" HeaderText="功能分类" />
<asp:TemplateField HeaderText="功能"><ItemTemplate><a href="UserPowerToolMgt.aspx?UserPowerID=<%# Request.QueryString["UserPowerID"] %>&ToolTypeID=<%# Eval("ToolTypeID") %>">设置功能</a></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
