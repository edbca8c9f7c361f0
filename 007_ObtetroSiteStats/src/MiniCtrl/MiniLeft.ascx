<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniLeft" %>
<div class="MiniLeft"></div>
