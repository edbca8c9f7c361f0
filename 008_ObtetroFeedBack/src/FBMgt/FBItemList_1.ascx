<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBItemList_1" %>
<p><a href="FBItemMgt.aspx">添加项目</a></p>
<table class="List">
<tr><th>ID</th><th>项目名称</th><th>显示</th><th>排序</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtFBItem.Rows) { %>
<tr>
<td><%= dr["FBItemID"] %></td>
<td><a href="FBTopicList.aspx?FBItemID=<%= dr["FBItemID"] %>"><%= dr["ItemName"] %></a></td>
<td><%= dr["Status"].ToString() == "1" ? "全部留言" : (dr["Status"].ToString() == "2" ? "已回复留言" : "不显示") %></td>
<td><%= dr["ListOrder"] %> <a href="FBItemMgt.aspx?UPOrdID=<%= dr["FBItemID"] %>">上移</a> <a href="FBItemMgt.aspx?DNOrdID=<%= dr["FBItemID"] %>">下移</a></td>
<td><%= (int)dr["IsDel"] == 0 ? "正常" : "已删除" %></td>
<td>
<a href="FBItemMgt.aspx?UpdateID=<%= dr["FBItemID"] %>">编辑</a>
<a href="FBTypeList.aspx?FBItemID=<%= dr["FBItemID"] %>">类型</a>
<a href="FBTopicList.aspx?FBItemID=<%= dr["FBItemID"] %>">留言</a>
<a href="/FeedBack/Default.aspx?S=<%= dr["FBItemID"] %>">前台</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="FBItemMgt.aspx?PreDelID=<%= dr["FBItemID"] %>">删除</a><% } else { %><a href="FBItemMgt.aspx?NoDelID=<%= dr["FBItemID"] %>">恢复</a> <a href="FBItemMgt.aspx?DelID=<%= dr["FBItemID"] %>">彻底删除</a><% } %>
</td>
</tr>
<% } %>
</table>
