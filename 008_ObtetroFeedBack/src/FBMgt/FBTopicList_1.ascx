<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTopicList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/FeedBack/SiteGeneral/PageSet.ascx" %>
<p>类型：<a href="FBTopicList.aspx?FBItemID=<%= FBItemID %>">全部</a>
<% foreach (System.Data.DataRow dr in dtFBType.Rows) { %><a href="FBTopicList.aspx?FBItemID=<%= FBItemID %>&FBTypeID=<%= dr["FBTypeID"] %>"><%= dr["TypeName"] %></a> <% } %></p>
<p>对象：<% foreach (System.Data.DataRow dr in dtFBObject.Rows) { %><a href="FBTopicList.aspx?FBItemID=<%= FBItemID %>&FBObjectID=<%= dr["FBObjectID"] %>"><%= dr["ObjectName"] %></a> <% } %></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="List">
<tr><th>ID</th><th>留言人</th><th>内容</th><th>类型</th><th>对象</th><th>时间</th><th>回复</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtFBTopic.Rows) { %>
<tr>
<td><%= dr["FBTopicID"] %></td>
<td><%= dr["SendUser"] %></td>
<td><%= GetMatter(dr["Matter"].ToString(), 30) %></td>
<td><%= GetTypeName((int)dr["FBTypeID"]) %></td>
<td><%= GetObjectName((int)dr["FBObjectID"]) %></td>
<td><%= dr["SendTime"] %></td>
<td><%= (int)dr["ReUserID"] > 0 ? "已回复" : "未回复" %></td>
<td><%= (int)dr["IsDel"] == 0 ? "正常" : "已删除" %></td>
<td>
<a href="FBTopicMgt.aspx?FBItemID=<%= FBItemID %>&ReID=<%= dr["FBTopicID"] %>">查看回复</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="FBTopicMgt.aspx?FBItemID=<%= FBItemID %>&PreDelID=<%= dr["FBTopicID"] %>">删除</a><% } else { %><a href="FBTopicMgt.aspx?FBItemID=<%= FBItemID %>&NoDelID=<%= dr["FBTopicID"] %>">恢复</a> <a href="FBTopicMgt.aspx?FBItemID=<%= FBItemID %>&DelID=<%= dr["FBTopicID"] %>">彻底删除</a><% } %>
</td>
</tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
