<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SiteGeneral.SiteGeneral_MessageInfo" %>
<div id="MessV" runat="server" class="Message"><asp:Label ID="lblMessage" runat="server" /></div>
