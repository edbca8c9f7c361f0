<%@ Page Language="C#" AutoEventWireup="true" %>
<% Response.Redirect("/Main/BasicMgt/SiteMenuList.aspx" + Request.Url.Query); %>
