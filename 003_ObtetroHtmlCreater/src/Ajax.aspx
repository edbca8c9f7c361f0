<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater._Ajax" %>
<html>
<body>
<form id="Form1" runat="server">
<div id="AjaxCallBackForm" runat="server"></div>
</form>
</body>
</html>
