<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p><a href="/AppPack/Default.aspx">进入辅助</a> <a href="/AppPack/SysMgt/AdminIndex.aspx">管理</a></p>
