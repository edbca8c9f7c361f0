<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.HPMgt.HPMgt_HPArticleList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/Help/SiteGeneral/PageSet.ascx" %>
<p><a href="HPArticleMgt.aspx?HPSortID=<%= HPSortID %>">添加帮助</a> <a href="HPCreamList.aspx?HPSortID=<%= HPSortID %>">首页重点</a> <a href="HPSortList.aspx">分类列表</a></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="HPArticleList">
<tr><th>编号</th><th>标题</th><th>排序</th><th>调整</th><th>推荐</th><th colspan="3">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtHPArticle.Rows) { int id = (int)dr["HPArticleID"]; int cream = GetHPCream(id); %>
<tr<%= (int)dr["IsDel"] != 0 ? " class=\"del\"" : "" %>>
<td><%= id %></td>
<td><a href="/Help/Topic/HelpView.aspx?A=<%= id %>"><%= dr["Caption"] %></a></td>
<td><%= dr["ListOrder"] %></td>
<td><a href="HPArticleMgt.aspx?HPSortID=<%= HPSortID %>&UPOrdID=<%= id %>">上移</a> <a href="HPArticleMgt.aspx?HPSortID=<%= HPSortID %>&DNOrdID=<%= id %>">下移</a></td>
<td><% if (cream == 0) { %><a href="HPCreamMgt.aspx?HPSortID=<%= HPSortID %>&HPArticleID=<%= id %>">推荐</a><% } else { %><a href="HPCreamMgt.aspx?HPSortID=<%= HPSortID %>&DelID=<%= cream %>">取消推荐</a><% } %></td>
<td><a href="HPArticleMgt.aspx?HPSortID=<%= HPSortID %>&UpdateID=<%= id %>">修改</a></td>
<td><% if ((int)dr["IsDel"] == 0) { %><a href="HPArticleMgt.aspx?HPSortID=<%= HPSortID %>&PreDelID=<%= id %>">预删</a><% } else { %><a href="HPArticleMgt.aspx?HPSortID=<%= HPSortID %>&NoDelID=<%= id %>">恢复</a><% } %></td>
<td><a href="HPArticleMgt.aspx?HPSortID=<%= HPSortID %>&DelID=<%= id %>">删除</a></td>
</tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
