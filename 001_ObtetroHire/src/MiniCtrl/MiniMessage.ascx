<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.MiniCtrl.MiniCtrl_MiniMessage" %>
<div id="MessV" runat="server" class="Message"><asp:Label ID="lblMessage" runat="server" /></div>
