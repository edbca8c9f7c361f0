<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.MiniCtrl.MiniCtrl_MiniFoot" %>
<div class="MiniFoot"><asp:Label ID="lblVersion" runat="server" /></div>
