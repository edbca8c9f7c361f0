<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
