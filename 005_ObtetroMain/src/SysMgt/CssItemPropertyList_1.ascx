<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemPropertyList_1" %>
<p>皮肤：<%= SkinName %> (ID <%= SiteSkinID %><% if (IsDefault == 1) { %>，默认<% } %>)
<a href="CssItemPropertyMgt.aspx?SiteSkinID=<%= SiteSkinID %>">添加属性</a> <a href="SiteSkinList.aspx">皮肤列表</a></p>
<% if (IsClone) { %>
<p>该皮肤还没有属性，可从已有皮肤复制：<asp:DropDownList ID="ddlSiteSkin" runat="server" />
<asp:Button ID="btnSend" runat="server" Text="复制" OnClick="btnSend_Click" /></p>
<% } %>
<% foreach (System.Data.DataRow item in dtCssItem.Rows) { %>
<h5><%= item["ItemName"] %></h5>
<table class="List">
<tr><th>ID</th><th>属性名称</th><th>属性值</th><th>表单名称</th><th>表单代码</th><th>代码值</th><th>默认值</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in GetCssItemProperty((int)item["CssItemID"]).Rows) { %>
<tr><td><%= dr["CssItemPropertyID"] %></td><td><%= dr["PropertyName"] %></td><td><%= HttpUtility.HtmlEncode(dr["PropertyValue"].ToString()) %></td><td><%= dr["FormName"] %></td>
<td><%= HttpUtility.HtmlEncode(dr["FormCode"].ToString()) %></td><td><%= HttpUtility.HtmlEncode(dr["CodeValue"].ToString()) %></td><td><%= HttpUtility.HtmlEncode(dr["DefaultValue"].ToString()) %></td><td><%= dr["ListOrder"] %></td>
<td><a href="CssItemPropertyMgt.aspx?SiteSkinID=<%= SiteSkinID %>&amp;UpdateID=<%= dr["CssItemPropertyID"] %>">编辑</a>
<a href="CssItemPropertyMgt.aspx?SiteSkinID=<%= SiteSkinID %>&amp;UPOrdID=<%= dr["CssItemPropertyID"] %>">上移</a>
<a href="CssItemPropertyMgt.aspx?SiteSkinID=<%= SiteSkinID %>&amp;DNOrdID=<%= dr["CssItemPropertyID"] %>">下移</a>
<a href="CssItemPropertyMgt.aspx?SiteSkinID=<%= SiteSkinID %>&amp;DelID=<%= dr["CssItemPropertyID"] %>">删除</a></td></tr>
<% } %>
</table>
<% } %>
