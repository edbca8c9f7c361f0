<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.SysMgt.SysMgt_AdminIndex_1" %>
<p>后台主页</p>
