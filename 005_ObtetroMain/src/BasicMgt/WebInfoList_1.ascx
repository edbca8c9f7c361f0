<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_WebInfoList_1" %>
<p><a href="WebInfoMgt.aspx">添加站点信息</a></p>
<table class="List">
<tr><th>ID</th><th>标题</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtWebInfo.Rows) { string id = dr["WebInfoID"].ToString(); %>
<tr><td><%= id %></td><td><a href="/Main/WebInfoSet/WebInfoView.aspx?WebInfoID=<%= id %>" target="<%= GetTarget((byte)dr["OpenMode"]) %>"><%= dr["Title"] %></a></td><td><%= dr["ListOrder"] %></td>
<td><a href="WebInfoMgt.aspx?UpdateID=<%= id %>">编辑</a>
<a href="WebInfoMgt.aspx?UPOrdID=<%= id %>">上移</a>
<a href="WebInfoMgt.aspx?DNOrdID=<%= id %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="WebInfoMgt.aspx?PreDelID=<%= id %>">预删</a> <a href="WebInfoMgt.aspx?DelID=<%= id %>">删除</a><% } else { %><a href="WebInfoMgt.aspx?NoDelID=<%= id %>">恢复</a> <a href="WebInfoMgt.aspx?DelID=<%= id %>">删除</a><% } %></td></tr>
<% } %>
</table>
