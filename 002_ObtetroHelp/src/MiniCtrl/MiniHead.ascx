<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.MiniCtrl.MiniCtrl_MiniHead" %>
<div class="MiniHead"><a href="/Help/Topic/HelpIndex.aspx">帮助首页</a></div>
