<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteSkinItem_1" %>
<p><a href="SiteSkinIE.aspx">导入皮肤</a></p>
<table class="List">
<tr><th></th><th>ID</th><th>皮肤名称</th><th>版本</th><th>使用中</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteSkin.Rows) { %>
<tr><td><input type="radio" name="SiteSkinID" value="<%= dr["SiteSkinID"] %>" <%= dr["IsDefault"].ToString() == "1" ? "checked=\"checked\"" : "" %> /></td><td><%= dr["SiteSkinID"] %></td><td><%= dr["SkinName"] %></td><td><%= dr["SkinVersion"] %></td><td><%= dr["IsDefault"].ToString() == "1" ? "是" : "" %></td>
<td><a href="StyleMgt.aspx?SiteSkinID=<%= dr["SiteSkinID"] %>">样式</a> <a href="SiteSkinIE.aspx?SiteSkinID=<%= dr["SiteSkinID"] %>">导出</a></td></tr>
<% } %>
</table>
<input type="submit" name="btnChoose" value="使用选中的皮肤" />
