<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniFoot" %>
<div class="MiniFoot"><asp:Label ID="lblVersion" runat="server" /></div>
