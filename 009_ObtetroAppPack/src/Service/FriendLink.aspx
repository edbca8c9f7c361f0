<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.Service.Service_FriendLink" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/AppPack/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/AppPack/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<h3><%= ItemName %></h3>
<ul class="FriendLink">
<% foreach (System.Data.DataRow dr in dtFLUnit.Rows) { %>
<li><a href="<%= dr["LinkUrl"] %>" target="<%= GetModeName((byte)dr["TargetMode"]) %>"><%= dr["LinkName"] %></a></li>
<% } %>
</ul>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
