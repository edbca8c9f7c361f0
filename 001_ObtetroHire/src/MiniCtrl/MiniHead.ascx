<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Main/Default.aspx">首页</a> <a href="/Hire/Default.aspx">招聘</a></div>
