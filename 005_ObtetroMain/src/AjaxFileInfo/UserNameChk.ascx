<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.AjaxFileInfo.AjaxFileInfo_UserNameChk" %>
<span class="UserNameChk"><%= ChkMessage %></span>
