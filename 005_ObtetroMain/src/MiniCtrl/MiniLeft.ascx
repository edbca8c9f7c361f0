<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
