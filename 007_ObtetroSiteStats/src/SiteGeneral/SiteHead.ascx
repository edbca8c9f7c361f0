<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.SiteGeneral.SiteGeneral_SiteHead" %>
<%@ Register TagPrefix="uc" TagName="MessageInfo" Src="~/SiteStats/SiteGeneral/MessageInfo.ascx" %>
<head id="Head1" runat="server">
<title>统计</title>
<link href="/Main/Styles/main.css" rel="stylesheet" type="text/css" />
<%= Obtetro.SiteStats.HelperCode.SiteCodeHelper.GetSiteCode(1) %>
</head>
<div class="SiteLink"><a href="/Main/Default.aspx">首页</a> &gt; <a href="/SiteStats/Default.aspx">统计</a></div>
<uc:MessageInfo ID="MessageInfo1" runat="server" />
