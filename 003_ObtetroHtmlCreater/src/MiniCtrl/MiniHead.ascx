<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Main/Default.aspx">首页</a> <a href="/HtmlCreater/Default.aspx">生成</a></div>
