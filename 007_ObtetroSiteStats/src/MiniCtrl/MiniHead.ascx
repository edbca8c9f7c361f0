<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Main/Default.aspx">首页</a> <a href="/SiteStats/Default.aspx">统计</a></div>
