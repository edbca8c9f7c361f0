<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_StyleMgt_1" %>
<p>皮肤：<%= SkinName %> <%= IsDefault == 1 ? "(使用中)" : "" %></p>
<% foreach (System.Data.DataRow item in dtCssItem.Rows) { int CssItemID = (int)item["CssItemID"]; %>
<h5><%= item["ItemName"] %></h5>
<div><%= DoReplace(item["HtmlCode"].ToString(), CssItemID) %></div>
<table class="List">
<% foreach (System.Data.DataRow dr in GetCssItemProperty(CssItemID).Rows) { string[] names = dr["FormName"].ToString().Split(','); string[] values = dr["CodeValue"].ToString().Split(','); %>
<tr><td><%= dr["PropertyName"] %> (<%= dr["PropertyValue"] %>)</td><td>
<% for (int m = 0; m < names.Length; m++) { string v = m < values.Length ? values[m] : ""; %>
<%= names[m] %> <input type="text" name="CssItem_<%= dr["CssItemPropertyID"] %>_<%= m %>" value="<%= Server.HtmlEncode(v) %>" />
<% if (v.StartsWith("url(")) { %><a href="CssImgUp.aspx?img=<%= Server.UrlEncode(GetImgValue(v)) %>&c=<%= dr["CssItemPropertyID"] %>&k=<%= m %>&imgname=<%= Server.UrlEncode(names[m]) %>">上传图片</a><% } %>
<% } %></td></tr>
<% } %>
</table>
<% } %>
<input type="submit" name="btnSend" value="保存样式" /> <input type="submit" name="btnDefault" value="恢复默认" />
