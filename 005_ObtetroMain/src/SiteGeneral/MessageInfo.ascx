<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SiteGeneral.SiteGeneral_MessageInfo" %>
<div id="MessV" runat="server" class="Message"><asp:Label ID="lblMessage" runat="server" /></div>
