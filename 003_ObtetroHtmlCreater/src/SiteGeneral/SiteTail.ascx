<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SiteGeneral.SiteGeneral_SiteTail" %>
<div class="SiteTail"><%= Obtetro.HtmlCreater.HelperCode.SiteHelper.GetSiteBasic(3) %></div>
<%= Obtetro.Main.HelperCode.SiteCodeHelper.GetSiteCode(2) %>
<%= Obtetro.Main.HelperCode.SiteCodeHelper.GetSiteCode(3) %>
<%= Obtetro.Main.HelperCode.SiteCodeHelper.GetSiteCode(4) %>
