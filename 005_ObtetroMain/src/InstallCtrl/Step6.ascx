<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p><a href="/Main/Default.aspx">进入网站</a></p>
