<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Main/Default.aspx">首页</a></div>
