<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.MiniCtrl.MiniCtrl_MiniFoot" %>
<div class="MiniFoot"><asp:Label ID="lblVersion" runat="server" /></div>
