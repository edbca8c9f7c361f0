<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
