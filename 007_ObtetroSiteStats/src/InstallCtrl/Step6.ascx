<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p><a href="/SiteStats/Default.aspx">进入统计</a> <a href="/SiteStats/SysMgt/AdminIndex.aspx">管理</a></p>
