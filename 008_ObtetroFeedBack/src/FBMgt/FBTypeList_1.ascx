<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTypeList_1" %>
<p><a href="FBItemList.aspx">项目列表</a> <a href="FBTypeMgt.aspx?FBItemID=<%= FBItemID %>">添加类型</a></p>
<table class="List">
<tr><th>ID</th><th>类型名称</th><th>排序</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtFBType.Rows) { %>
<tr>
<td><%= dr["FBTypeID"] %></td>
<td><a href="FBTopicList.aspx?FBItemID=<%= FBItemID %>&FBTypeID=<%= dr["FBTypeID"] %>"><%= dr["TypeName"] %></a></td>
<td><%= dr["ListOrder"] %> <a href="FBTypeMgt.aspx?FBItemID=<%= FBItemID %>&UPOrdID=<%= dr["FBTypeID"] %>">上移</a> <a href="FBTypeMgt.aspx?FBItemID=<%= FBItemID %>&DNOrdID=<%= dr["FBTypeID"] %>">下移</a></td>
<td><%= (int)dr["IsDel"] == 0 ? "正常" : "已删除" %></td>
<td>
<a href="FBTypeMgt.aspx?FBItemID=<%= FBItemID %>&UpdateID=<%= dr["FBTypeID"] %>">编辑</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="FBTypeMgt.aspx?FBItemID=<%= FBItemID %>&PreDelID=<%= dr["FBTypeID"] %>">删除</a><% } else { %><a href="FBTypeMgt.aspx?FBItemID=<%= FBItemID %>&NoDelID=<%= dr["FBTypeID"] %>">恢复</a> <a href="FBTypeMgt.aspx?FBItemID=<%= FBItemID %>&DelID=<%= dr["FBTypeID"] %>">彻底删除</a><% } %>
</td>
</tr>
<% } %>
</table>
