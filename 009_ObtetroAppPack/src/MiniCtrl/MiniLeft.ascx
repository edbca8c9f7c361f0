<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
