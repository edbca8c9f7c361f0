<%@ Page Language="C#" AutoEventWireup="true" ContentType="text/javascript" Inherits="Obtetro.SiteStats.Stats.Stats_DoStats" %>
/* <%= IsStats %> */
