<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SiteGeneral.SiteGeneral_SiteHead" %>
<%@ Register TagPrefix="uc" TagName="MessageInfo" Src="~/HtmlCreater/SiteGeneral/MessageInfo.ascx" %>
<head>
<title>页面生成</title>
<link href="/Main/Styles/main.css" rel="stylesheet" type="text/css" />
<%= Obtetro.Main.HelperCode.SiteCodeHelper.GetSiteCode(1) %>
</head>
<div class="SiteLink"><a href="/Main/Default.aspx">首页</a> <a href="/HtmlCreater/Default.aspx">生成</a></div>
<uc:MessageInfo ID="MessageInfo1" runat="server" />
