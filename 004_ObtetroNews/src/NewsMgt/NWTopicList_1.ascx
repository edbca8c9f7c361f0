<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWTopicList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/News/SiteGeneral/PageSet.ascx" %>
<%@ Register TagPrefix="uc" TagName="SysSearch" Src="~/News/CtrlNews/SysSearch.ascx" %>
<uc:SysSearch ID="SysSearch1" runat="server" />
<p><a href="NWTopicMgt.aspx?NWSortID=<%= Request.QueryString["NWSortID"] %>">添加新闻</a> <a href="NWCreamList.aspx?NWSortID=<%= Request.QueryString["NWSortID"] %>">推荐列表</a></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="TopicList">
<tr><th>编号</th><th>标题</th><th>时间</th><th>排序</th><th colspan="5">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtNWTopic.Rows) { int id = (int)dr["NWTopicID"]; %>
<tr<%= (int)dr["IsDel"] != 0 ? " class=\"del\"" : "" %>>
<td><%= id %></td>
<td><a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&UpdateID=<%= id %>"><%= dr["Caption"] %></a></td>
<td><%= ((DateTime)dr["PostTime"]).ToShortDateString() %></td>
<td><%= dr["ListOrder"] %> <a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&UPOrdID=<%= id %>">上移</a> <a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&DNOrdID=<%= id %>">下移</a></td>
<td><% if (IsCream(id) == 1) { %><a href="NWCreamMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&DelID=<%= GetNWCream(id) %>">取消推荐</a><% } else { %><a href="NWCreamMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&NWTopicID=<%= id %>">推荐</a><% } %></td>
<td><a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&UpdateID=<%= id %>">修改</a></td>
<td><% if ((int)dr["IsDel"] == 0) { %><a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&PreDelID=<%= id %>">预删</a><% } else { %><a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&NoDelID=<%= id %>">恢复</a><% } %></td>
<td><a href="NWTopicMgt.aspx?NWSortID=<%= dr["NWSortID"] %>&DelID=<%= id %>">删除</a></td>
<td><a href="/News/Topic/NewsView.aspx?N=<%= id %>" target="_blank">浏览</a></td>
</tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
