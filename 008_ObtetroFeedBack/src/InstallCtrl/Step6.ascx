<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p><a href="/FeedBack/Default.aspx">进入反馈</a> <a href="/FeedBack/SysMgt/AdminIndex.aspx">管理</a></p>
