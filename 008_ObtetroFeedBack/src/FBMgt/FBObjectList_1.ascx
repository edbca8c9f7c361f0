<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBObjectList_1" %>
<p><a href="FBObjectMgt.aspx">添加对象</a></p>
<table class="List">
<tr><th>ID</th><th>对象名称</th><th>排序</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtFBObject.Rows) { %>
<tr>
<td><%= dr["FBObjectID"] %></td>
<td><%= dr["ObjectName"] %></td>
<td><%= dr["ListOrder"] %> <a href="FBObjectMgt.aspx?UPOrdID=<%= dr["FBObjectID"] %>">上移</a> <a href="FBObjectMgt.aspx?DNOrdID=<%= dr["FBObjectID"] %>">下移</a></td>
<td><%= (int)dr["IsDel"] == 0 ? "正常" : "已删除" %></td>
<td>
<a href="FBObjectMgt.aspx?UpdateID=<%= dr["FBObjectID"] %>">编辑</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="FBObjectMgt.aspx?PreDelID=<%= dr["FBObjectID"] %>">删除</a><% } else { %><a href="FBObjectMgt.aspx?NoDelID=<%= dr["FBObjectID"] %>">恢复</a> <a href="FBObjectMgt.aspx?DelID=<%= dr["FBObjectID"] %>">彻底删除</a><% } %>
</td>
</tr>
<% } %>
</table>
