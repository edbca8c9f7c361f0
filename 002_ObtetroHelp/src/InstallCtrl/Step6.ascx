<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p><a href="/Help/Topic/HelpIndex.aspx">帮助首页</a> <a href="/Help/SysMgt/AdminIndex.aspx">进入帮助管理</a></p>
