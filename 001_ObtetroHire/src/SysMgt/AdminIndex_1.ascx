<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.SysMgt.SysMgt_AdminIndex_1" %>
<p><a href="/Hire/HireMgt/AdminIndex.aspx">招聘管理</a></p>
