<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.CtrlNews.CtrlNews_SysSearch" %>
<div class="SysSearch">
<asp:DropDownList ID="ddlNWSort" runat="server" />
<asp:TextBox ID="txtSearchKey" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
</div>
