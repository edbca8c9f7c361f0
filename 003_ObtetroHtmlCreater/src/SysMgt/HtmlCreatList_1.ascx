<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SysMgt.SysMgt_HtmlCreatList_1" %>
<p><a href="HtmlCreatList.aspx?WebItemID=0">系统</a>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><a href="HtmlCreatList.aspx?WebItemID=<%= dr["WebItemID"] %>"><%= dr["ItemName"] %></a> <% } %>
| <a href="HtmlCreatMgt.aspx?WebItemID=<%= WebItemID %>">添加生成</a></p>
<table class="List">
<tr><th>编号</th><th>名称</th><th>动态页</th><th>参数</th><th>方式</th><th>列表SQL</th><th>页码规则</th><th>查找</th><th>替换</th><th>最后生成</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHtmlCreat.Rows) { %>
<tr>
<td><%= dr["HtmlCreatID"] %></td>
<td><a href="HtmlCreatMgt.aspx?UpdateID=<%= dr["HtmlCreatID"] %>&WebItemID=<%= WebItemID %>"><%= Server.HtmlEncode(dr["PageName"].ToString()) %></a></td>
<td><%= Server.HtmlEncode(dr["BasePage"].ToString()) %></td>
<td><%= Server.HtmlEncode(dr["PageParam"].ToString()) %></td>
<td><%= dr["PageMode"] %></td>
<td><%= Server.HtmlEncode(dr["TtlConSql"].ToString()) %></td>
<td><%= Server.HtmlEncode(dr["PageRule"].ToString()) %></td>
<td><%= Server.HtmlEncode(dr["LookFor"].ToString()) %></td>
<td><%= Server.HtmlEncode(dr["SendTo"].ToString()) %></td>
<td><%= dr["LastTime"] %></td>
<td><%= dr["ListOrder"] %> <a href="HtmlCreatMgt.aspx?UPOrdID=<%= dr["HtmlCreatID"] %>&WebItemID=<%= WebItemID %>">上移</a> <a href="HtmlCreatMgt.aspx?DNOrdID=<%= dr["HtmlCreatID"] %>&WebItemID=<%= WebItemID %>">下移</a></td>
<td><% if ((int)dr["IsDel"] == 0) { %><a href="HtmlCreatMgt.aspx?PreDelID=<%= dr["HtmlCreatID"] %>&WebItemID=<%= WebItemID %>">删除</a><% } else { %><a href="HtmlCreatMgt.aspx?NoDelID=<%= dr["HtmlCreatID"] %>&WebItemID=<%= WebItemID %>">恢复</a> <a href="HtmlCreatMgt.aspx?DelID=<%= dr["HtmlCreatID"] %>&WebItemID=<%= WebItemID %>">彻底删除</a><% } %></td>
</tr>
<% } %>
</table>
