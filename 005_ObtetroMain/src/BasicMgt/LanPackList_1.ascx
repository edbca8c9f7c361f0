<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_LanPackList_1" %>
<p>模块：<a href="LanPackList.aspx?WebItemID=0">系统</a>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><a href="LanPackList.aspx?WebItemID=<%= dr["WebItemID"] %>"><%= dr["ItemName"] %></a> <% } %>
(<%= ItemClip %>)</p>
<p><a href="LanPackMgt.aspx?WebItemID=<%= WebItemID %>">添加语言包</a></p>
<table class="List">
<tr><th>ID</th><th>语言</th><th>文件</th><th>文件存在</th><th>使用中</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtLanPack.Rows) { string q = "WebItemID=" + WebItemID; %>
<tr><td><%= dr["LanPackID"] %></td><td><%= dr["LanName"] %></td><td><%= dr["XmlName"] %>.xml</td><td><%= IsFile(dr["XmlName"].ToString()) %></td><td><%= dr["IsUse"].ToString() == "1" ? "是" : "" %></td><td><%= dr["ListOrder"] %></td>
<td><a href="LanPackMgt.aspx?<%= q %>&UpdateID=<%= dr["LanPackID"] %>">编辑</a>
<a href="LanPackMgt.aspx?<%= q %>&LanPackID=<%= dr["LanPackID"] %>&DownFile=<%= dr["XmlName"] %>">上传/下载文件</a>
<a href="LanPackMgt.aspx?<%= q %>&UseID=<%= dr["LanPackID"] %>">使用</a>
<a href="LanPackMgt.aspx?<%= q %>&UPOrdID=<%= dr["LanPackID"] %>">上移</a>
<a href="LanPackMgt.aspx?<%= q %>&DNOrdID=<%= dr["LanPackID"] %>">下移</a>
<a href="LanPackMgt.aspx?<%= q %>&DelID=<%= dr["LanPackID"] %>">删除</a></td></tr>
<% } %>
</table>
