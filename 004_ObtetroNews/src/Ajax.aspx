<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.News._Ajax" %>
<div id="AjaxCallBackForm" runat="server"></div>
