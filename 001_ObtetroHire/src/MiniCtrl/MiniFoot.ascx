<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.MiniCtrl.MiniCtrl_MiniFoot" %>
<div class="MiniFoot"><asp:Label ID="lblVersion" runat="server" /></div>
