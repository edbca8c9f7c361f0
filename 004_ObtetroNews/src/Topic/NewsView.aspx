<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.Topic.Topic_NewsView" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/News/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/News/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/News/CtrlNews/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="TypeMenu" Src="~/News/CtrlNews/TypeMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="NWCreamMenu" Src="~/News/CtrlNews/NWCreamMenu.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<table width="100%">
<tr>
<td valign="top" width="25%">
<uc:TypeMenu ID="TypeMenu1" runat="server" />
<uc:NWCreamMenu ID="NWCreamMenu1" runat="server" />
</td>
<td valign="top">
<h2><%= Caption %></h2>
<% if (VCaption != "") { %><h3><%= VCaption %></h3><% } %>
<p class="Info">作者：<%= Author %> 来源：<%= ComeFrom %> 时间：<%= PostTime %></p>
<% if (ImgExt != "") { %><p><img src="<%= new Obtetro.News.App_Code.NWTopicCollection().GetNWTopicImg(NWTopicID, ImgExt, 0) %>" alt="" /></p><% } %>
<div class="Matter"><%= Matter %></div>
<p class="Tag">标签：<%= TAG %></p>
<p>上一篇：<% foreach (System.Data.DataRow dr in dtNWTopicPrev.Rows) { %><a href="NewsView.aspx?N=<%= dr["NWTopicID"] %>"><%= dr["Caption"] %></a><% } %></p>
<p>下一篇：<% foreach (System.Data.DataRow dr in dtNWTopicNext.Rows) { %><a href="NewsView.aspx?N=<%= dr["NWTopicID"] %>"><%= dr["Caption"] %></a><% } %></p>
<h4>相关新闻</h4>
<ul>
<% foreach (System.Data.DataRow dr in dtNWTopic.Rows) { %><li><a href="NewsView.aspx?N=<%= dr["NWTopicID"] %>"><%= dr["Caption"] %></a></li><% } %>
</ul>
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
