<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.SiteGeneral.SiteGeneral_SiteTail" %>
<div class="SiteTail">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<a href="<%= GetMenuUrl(dr["LinkUrl"].ToString(), (int)dr["WebItemID"]) %>" target="<%= GetTarget((byte)dr["TargetMode"]) %>"><%= dr["MenuName"] %></a>
<% } %>
</div>
<%= Obtetro.Help.HelperCode.SiteCodeHelper.GetSiteCode(2) %>
<%= Obtetro.Help.HelperCode.SiteCodeHelper.GetSiteCode(3) %>
<%= Obtetro.Help.HelperCode.SiteCodeHelper.GetSiteCode(4) %>
