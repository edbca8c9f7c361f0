<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.SiteGeneral.SiteGeneral_SiteHead" %>
<%@ Register TagPrefix="uc" TagName="MessageInfo" Src="~/Help/SiteGeneral/MessageInfo.ascx" %>
<head id="Head1" runat="server">
<title></title>
<link href="/Main/Styles/main.css" rel="stylesheet" type="text/css" />
<%= Obtetro.Help.HelperCode.SiteCodeHelper.GetSiteCode(1) %>
</head>
<div class="SiteHead">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<a class="<%= GetClass(dr["LinkUrl"].ToString(), (int)dr["WebItemID"], (int)dr["TableID"], dr["TableName"].ToString(), (int)dr["HighLight"]) %>" href="<%= GetMenuUrl(dr["LinkUrl"].ToString(), (int)dr["WebItemID"]) %>" target="<%= GetTarget((byte)dr["TargetMode"]) %>"><%= dr["MenuName"] %></a>
<% } %>
<% if (SiteTitle != null) { %><div class="SiteTitle"><%= SiteLink %></div><% } %>
</div>
<uc:MessageInfo ID="MessageInfo1" runat="server" />
