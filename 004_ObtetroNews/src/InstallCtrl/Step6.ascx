<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p>新闻安装完成。<a href="/News/SysMgt/AdminIndex.aspx">进入新闻管理</a> <a href="/News/Topic/NWIndex.aspx">浏览新闻</a></p>
