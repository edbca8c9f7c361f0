<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
