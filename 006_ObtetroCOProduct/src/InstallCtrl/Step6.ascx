<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.InstallCtrl.InstallCtrl_Step6" %>
<h3>安装完成</h3>
<p><a href="/COProduct/Product/COPIndex.aspx">产品首页</a></p>
<p><a href="/COProduct/SysMgt/AdminIndex.aspx">进入产品管理</a></p>
