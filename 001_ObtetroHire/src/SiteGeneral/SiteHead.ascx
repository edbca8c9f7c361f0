<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.SiteGeneral.SiteGeneral_SiteHead" %>
<%@ Register TagPrefix="uc" TagName="MessageInfo" Src="~/Hire/SiteGeneral/MessageInfo.ascx" %>
<head id="Head1" runat="server">
<title><%= SiteTitle %></title>
<link href="/Main/Styles/main.css" rel="stylesheet" type="text/css" />
<%= Obtetro.Hire.HelperCode.SiteCodeHelper.GetSiteCode(1) %>
</head>
<div class="SiteHead">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<a class="<%= GetClass(dr["LinkUrl"].ToString(), (int)dr["WebItemID"], (int)dr["TableID"], dr["TableName"].ToString(), (int)dr["HighLight"]) %>" href="<%= GetMenuUrl(dr["LinkUrl"].ToString(), (int)dr["WebItemID"]) %>" target="<%= GetTarget((byte)dr["TargetMode"]) %>"><%= dr["MenuName"] %></a>
<% } %>
</div>
<div class="SiteLink"><a href="/Main/Default.aspx">首页</a><%= SiteLink %></div>
<uc:MessageInfo ID="MessageInfo1" runat="server" />
