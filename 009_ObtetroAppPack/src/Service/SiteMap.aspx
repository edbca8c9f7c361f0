<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.Service.Service_SiteMap" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/AppPack/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/AppPack/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<h3><%= ItemName %></h3>
<div class="ItemInfo"><%= ItemInfo %></div>
<div class="SiteMap">
<% foreach (System.Data.DataRow dr in dtSMSort.Rows) { %>
<div class="SMSort">
<h4><% if (dr["LinkUrl"].ToString() != "") { %><a href="<%= dr["LinkUrl"] %>" target="<%= GetModeName((byte)dr["TargetMode"]) %>"><%= dr["SortName"] %></a><% } else { %><%= dr["SortName"] %><% } %></h4>
<%= GetCDSort((int)dr["SMSortID"]) %>
</div>
<% } %>
</div>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
