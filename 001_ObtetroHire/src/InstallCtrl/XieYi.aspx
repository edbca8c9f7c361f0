<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.InstallCtrl.InstallCtrl_XieYi" %>
<html>
<head><title>许可协议</title></head>
<body>
<h3>许可协议</h3>
<p>本软件按许可文件使用。未安装许可文件时，管理功能不可使用。</p>
</body>
</html>
