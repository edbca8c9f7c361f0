<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.SiteGeneral.SiteGeneral_SiteTail" %>
<div class="SiteTail">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<a href="<%= GetMenuUrl(dr["LinkUrl"].ToString(), (int)dr["WebItemID"]) %>" target="<%= GetTarget((byte)dr["TargetMode"]) %>"><%= dr["MenuName"] %></a>
<% } %>
</div>
<%= Obtetro.FeedBack.HelperCode.SiteCodeHelper.GetSiteCode(2) %>
<%= Obtetro.FeedBack.HelperCode.SiteCodeHelper.GetSiteCode(3) %>
<%= Obtetro.FeedBack.HelperCode.SiteCodeHelper.GetSiteCode(4) %>
