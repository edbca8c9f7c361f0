<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.SiteGeneral.SiteGeneral_SiteHead" %>
<%@ Register TagPrefix="uc" TagName="MessageInfo" Src="~/News/SiteGeneral/MessageInfo.ascx" %>
<head id="Head1" runat="server"><title></title><%= Obtetro.Main.HelperCode.SiteCodeHelper.GetSiteCode(1) %></head>
<div class="SiteHead">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<a href="<%= GetMenuUrl(dr["LinkUrl"].ToString(), (int)dr["WebItemID"]) %>" target="<%= GetTarget((byte)dr["TargetMode"]) %>" class="<%= GetClass(dr["LinkUrl"].ToString(), (int)dr["WebItemID"], (int)dr["TableID"], dr["TableName"].ToString(), (int)dr["HighLight"]) %>"><%= dr["MenuName"] %></a>
<% } %>
</div>
<h1><%= SiteTitle %></h1>
<div class="SiteLink"><a href="/News/Default.aspx">新闻</a><%= SiteLink %></div>
<uc:MessageInfo ID="MessageInfo1" runat="server" />
