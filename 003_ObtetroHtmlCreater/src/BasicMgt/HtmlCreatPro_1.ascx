<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.BasicMgt.BasicMgt_HtmlCreatPro_1" %>
<% Obtetro.HtmlCreater.HelperCode.CreatHtmlHelper oProcess = Session["CreatHtmlProcess"] as Obtetro.HtmlCreater.HelperCode.CreatHtmlHelper; %>
<p>静态生成服务：<%= IsHtmlCreat == 1 ? "已启动" : "已关闭" %> <input type="submit" name="btnIsCreat" value="<%= IsHtmlCreat == 1 ? "关闭" : "启动" %>" /></p>
<p><a href="HtmlCreatPro.aspx?WebItemID=0">系统</a>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><a href="HtmlCreatPro.aspx?WebItemID=<%= dr["WebItemID"] %>"><%= dr["ItemName"] %></a> <% } %></p>
<table class="List">
<tr><th></th><th>编号</th><th>名称</th><th>动态页</th><th>方式</th><th>最后生成</th></tr>
<% foreach (System.Data.DataRow dr in dtHtmlCreat1.Rows) { %>
<tr>
<td><input type="checkbox" name="HtmlCreatID" value="<%= dr["HtmlCreatID"] %>" /></td>
<td><%= dr["HtmlCreatID"] %></td>
<td><%= Server.HtmlEncode(dr["PageName"].ToString()) %></td>
<td><%= Server.HtmlEncode(dr["BasePage"].ToString()) %></td>
<td><%= dr["PageMode"] %></td>
<td><%= dr["LastTime"] %></td>
</tr>
<% } %>
</table>
<input type="submit" name="btnCreat" value="生成所选" />
<div id="CreatProcess">正在生成：<span id="HtmlCreatID"><%= HtmlCreatID %></span> <%= Server.HtmlEncode(PageName ?? "") %>
进度：<span id="ProcessPercent"><%= oProcess == null ? 0 : (int)oProcess.ProcessPercent %></span>%
待生成：<span id="HCArray"><%= Session["HCArray"] == null ? "" : string.Join(",", ((System.Collections.ArrayList)Session["HCArray"]).ToArray()) %></span></div>
<p><a href="/HtmlCreater/Ajax.aspx?AjaxTemplate=BasicMgt/HtmlCreatPro_1&WebItemID=<%= WebItemID %>">查看进度</a></p>
