<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.CtrlCOP.CtrlCOP_SysSearch" %>
<div class="SysSearch"><asp:DropDownList ID="ddlCOPSort" runat="server" />
<asp:TextBox ID="txtSearchKey" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" CausesValidation="false" /></div>
