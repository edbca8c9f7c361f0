<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.SiteGeneral.SiteGeneral_SiteTail" %>
<div class="SiteTail"><%= Obtetro.SiteStats.HelperCode.SiteHelper.GetSiteBasic(3) %></div>
<script type="text/javascript" src="/SiteStats/Stats/DoStats.aspx"></script>
<%= Obtetro.SiteStats.HelperCode.SiteCodeHelper.GetSiteCode(2) %>
<%= Obtetro.SiteStats.HelperCode.SiteCodeHelper.GetSiteCode(3) %>
<%= Obtetro.SiteStats.HelperCode.SiteCodeHelper.GetSiteCode(4) %>
