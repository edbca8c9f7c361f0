<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_InstallList_1" %>
<table class="List">
<tr><th>ID</th><th>模块</th><th>目录</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { string id = dr["WebItemID"].ToString(); bool off = dr["IsDel"].ToString() != "0"; %>
<tr><td><%= id %></td><td><%= dr["ItemName"] %></td><td>/<%= dr["ItemClip"] %></td><td><%= off ? "已卸载" : "已安装" %></td>
<td><% if (id != "0") { %><% if (off) { %><a href="/<%= dr["ItemClip"] %>/Install/Default.aspx">重新安装</a> <a href="UnInstallMgt.aspx?DelID=<%= id %>">删除</a><% } else { %><a href="UnInstallMgt.aspx?WebItemID=<%= id %>">卸载</a><% } %><% } %></td></tr>
<% } %>
</table>
<h5>可安装的模块</h5>
<ul>
<li><a href="/News/Install/Default.aspx">News</a></li>
<li><a href="/COProduct/Install/Default.aspx">COProduct</a></li>
<li><a href="/Hire/Install/Default.aspx">Hire</a></li>
<li><a href="/Help/Install/Default.aspx">Help</a></li>
<li><a href="/FeedBack/Install/Default.aspx">FeedBack</a></li>
<li><a href="/SiteStats/Install/Default.aspx">SiteStats</a></li>
<li><a href="/HtmlCreater/Install/Default.aspx">HtmlCreater</a></li>
<li><a href="/AppPack/Install/Default.aspx">AppPack</a></li>
</ul>
