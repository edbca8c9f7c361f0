<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.HPMgt.HPMgt_HPArticleSearch_1" %>
<%@ Register TagPrefix="uc" TagName="SysSearch" Src="~/Help/CtrlHelp/SysSearch.ascx" %>
<uc:SysSearch ID="SysSearch1" runat="server" />
<p>搜索：<%= Server.HtmlEncode(ShowKey ?? "") %></p>
<table class="HPArticleSearch">
<tr><th>编号</th><th>标题</th><th>分类</th><th>推荐</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHPArticle.Rows) { int id = (int)dr["HPArticleID"]; %>
<tr<%= (int)dr["IsDel"] != 0 ? " class=\"del\"" : "" %>>
<td><%= id %></td>
<td><a href="/Help/Topic/HelpView.aspx?A=<%= id %>"><%= dr["Caption"] %></a></td>
<td><a href="HPArticleList.aspx?HPSortID=<%= dr["HPSortID"] %>"><%= dr["SortName"] %></a></td>
<td><%= GetHPCream(id) == 0 ? "" : "已推荐" %></td>
<td><a href="HPArticleMgt.aspx?HPSortID=<%= dr["HPSortID"] %>&UpdateID=<%= id %>">修改</a></td>
</tr>
<% } %>
</table>
