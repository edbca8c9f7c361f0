<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Main/Default.aspx">首页</a> <a href="/AppPack/Default.aspx">辅助</a></div>
