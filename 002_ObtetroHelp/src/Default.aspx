<%@ Page Language="C#" AutoEventWireup="true" %>
<% Response.Redirect("/Help/Topic/HelpIndex.aspx" + Request.Url.Query); %>
