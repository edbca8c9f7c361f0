<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/News/Default.aspx">新闻</a></div>
