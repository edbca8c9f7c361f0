<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteCodeSet_1" %>
<p>模块：<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><a href="SiteCodeSet.aspx?WebItemID=<%= dr["WebItemID"] %>"><%= dr["ItemName"] %></a> <% } %></p>
<table class="List">
<tr><th>编号</th><th>代码名称</th><th>代码</th><th>状态</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteCode.Rows) { string no = dr["SiteCodeNo"].ToString(); bool off = GetIsRule((byte)dr["IsRule"], WebItemID); string open = dr["OpenStatus"].ToString(); %>
<tr><td><%= no %></td><td><%= dr["CodeName"] %></td>
<td><textarea name="CodeBody_<%= no %>" rows="4" cols="50"<%= off ? " disabled=\"disabled\"" : "" %>><%= Server.HtmlEncode(dr["CodeBody"].ToString()) %></textarea></td>
<td><label><input type="radio" name="OpenStatus_<%= no %>" value="1"<%= open == "1" ? " checked=\"checked\"" : "" %> />开启</label>
<label><input type="radio" name="OpenStatus_<%= no %>" value="0"<%= open != "1" ? " checked=\"checked\"" : "" %> />关闭</label></td>
<td><% if (WebItemID == 0) { %><a href="SiteCodeSet.aspx?WebItemID=<%= WebItemID %>&SiteCodeNo=<%= no %>">应用到所有模块</a><% } %></td></tr>
<% } %>
</table>
<input type="submit" name="btnSend" value="保存" /> <input type="submit" name="btnDefault" value="恢复默认" />
