<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
