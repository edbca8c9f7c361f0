<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p><a href="/Hire/MiniDefault.aspx">进入招聘管理</a></p>
