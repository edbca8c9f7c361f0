<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteSkinList_1" %>
<p><a href="SiteSkinMgt.aspx">添加皮肤</a> <a href="/Main/BasicMgt/SiteSkinItem.aspx">皮肤设置</a></p>
<table class="List">
<tr><th>ID</th><th>样图</th><th>皮肤名称</th><th>版本</th><th>默认</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteSkin.Rows) { %>
<tr><td><%= dr["SiteSkinID"] %></td><td><% if (dr["ImgExt"].ToString() != "") { %><img src="/Main/SiteSkin/<%= dr["SiteSkinID"] %>/Sample_T.<%= dr["ImgExt"] %>" alt="" width="60" /><% } %></td>
<td><%= dr["SkinName"] %></td><td><%= dr["SkinVersion"] %></td><td><%= dr["IsDefault"] %></td><td><%= dr["ListOrder"] %></td>
<td><a href="SiteSkinMgt.aspx?UpdateID=<%= dr["SiteSkinID"] %>">编辑</a>
<a href="CssItemPropertyList.aspx?SiteSkinID=<%= dr["SiteSkinID"] %>">样式属性</a>
<a href="SiteSkinMgt.aspx?UPOrdID=<%= dr["SiteSkinID"] %>">上移</a>
<a href="SiteSkinMgt.aspx?DNOrdID=<%= dr["SiteSkinID"] %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="SiteSkinMgt.aspx?PreDelID=<%= dr["SiteSkinID"] %>">预删</a><% } else { %><a href="SiteSkinMgt.aspx?NoDelID=<%= dr["SiteSkinID"] %>">恢复</a><% } %>
<a href="SiteSkinMgt.aspx?DelID=<%= dr["SiteSkinID"] %>">删除</a></td></tr>
<% } %>
</table>
