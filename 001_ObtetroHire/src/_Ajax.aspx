<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire._Ajax" %>
<html>
<body>
<form id="Form1" runat="server">
<div id="AjaxCallBackForm" runat="server"></div>
</form>
</body>
</html>
