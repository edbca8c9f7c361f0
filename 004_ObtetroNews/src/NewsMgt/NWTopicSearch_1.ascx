<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWTopicSearch_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/News/SiteGeneral/PageSet.ascx" %>
<%@ Register TagPrefix="uc" TagName="SysSearch" Src="~/News/CtrlNews/SysSearch.ascx" %>
<uc:SysSearch ID="SysSearch1" runat="server" />
<p>搜索：<%= HttpUtility.HtmlEncode(ShowKey) %></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="TopicList">
<tr><th>编号</th><th>标题</th><th>分类</th><th>时间</th><th>推荐</th></tr>
<% foreach (System.Data.DataRow dr in dtNWTopic.Rows) { int id = (int)dr["NWTopicID"]; %>
<tr<%= (int)dr["IsDel"] != 0 ? " class=\"del\"" : "" %>>
<td><%= id %></td>
<td><a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&UpdateID=<%= id %>"><%= dr["Caption"] %></a></td>
<td><%= GetSortNameForPath(dr["SortPath"].ToString()) %></td>
<td><%= ((DateTime)dr["PostTime"]).ToShortDateString() %></td>
<td><% if (IsCream(id) == 1) { %><a href="NWCreamMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&DelID=<%= GetNWCream(id) %>">取消推荐</a><% } else { %><a href="NWCreamMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&NWTopicID=<%= id %>">推荐</a><% } %></td>
</tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
