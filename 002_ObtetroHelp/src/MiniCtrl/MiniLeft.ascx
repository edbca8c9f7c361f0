<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
