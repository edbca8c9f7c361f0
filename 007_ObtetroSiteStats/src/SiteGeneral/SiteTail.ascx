<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.SiteGeneral.SiteGeneral_SiteTail" %>
<div class="SiteTail"><%= Obtetro.SiteStats.HelperCode.SiteHelper.GetSiteBasic(3) %></div>
<script type="text/javascript" src="/SiteStats/Stats/DoStats.aspx"></script>
