<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"><a href="/Main/MiniDefault.aspx">登录</a></div>
