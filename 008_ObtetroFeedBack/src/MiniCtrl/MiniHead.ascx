<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Main/Default.aspx">首页</a> <a href="/FeedBack/Default.aspx">反馈</a></div>
