<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_DefaultModelList_1" %>
<p>页面：<a href="<%= ModelPageUrl %>"><%= ModelPagename %></a></p>
<p>添加模块：<a href="DefaultModelMgt.aspx?ModelMode=1&ModelPageID=<%= ModelPageID %>">文本</a>
<a href="DefaultModelMgt.aspx?ModelMode=2&ModelPageID=<%= ModelPageID %>">图片</a>
<a href="DefaultModelMgt.aspx?ModelMode=3&ModelPageID=<%= ModelPageID %>">FLASH</a>
<a href="DefaultModelMgt.aspx?ModelMode=5&ModelPageID=<%= ModelPageID %>">脚本</a>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><a href="/<%= dr["ItemClip"] %>/BasicMgt/DefaultModelMgt.aspx?ModelMode=4&ModelPageID=<%= ModelPageID %>"><%= dr["ItemName"] %></a> <% } %></p>
<% for (byte place = 1; place <= 3; place++) { %>
<h5><%= GetModelPalceName(place) %></h5>
<table class="List">
<tr><th>ID</th><th>模块名称</th><th>类型</th><th>数据</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in GetDefaultModel(place).Rows) { string q = "ModelMode=" + dr["ModelMode"] + "&ModelPageID=" + ModelPageID; string mgt = GetItemClip((int)dr["WebItemID"], (byte)dr["ModelMode"]) + "/BasicMgt/DefaultModelMgt.aspx?" + q; %>
<tr><td><%= dr["DefaultModelID"] %></td><td><%= dr["ModelName"] %></td><td><%= GetModelModeName((byte)dr["ModelMode"]) %></td>
<td><%= GetItemName((int)dr["WebItemID"], (byte)dr["ModelMode"]) %></td><td><%= dr["ListOrder"] %></td>
<td><a href="<%= mgt %>&UpdateID=<%= dr["DefaultModelID"] %>">编辑</a>
<a href="DefaultModelMgt.aspx?<%= q %>&UPOrdID=<%= dr["DefaultModelID"] %>">上移</a>
<a href="DefaultModelMgt.aspx?<%= q %>&DNOrdID=<%= dr["DefaultModelID"] %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="DefaultModelMgt.aspx?<%= q %>&PreDelID=<%= dr["DefaultModelID"] %>">预删</a><% } else { %><a href="DefaultModelMgt.aspx?<%= q %>&NoDelID=<%= dr["DefaultModelID"] %>">恢复</a> <a href="DefaultModelMgt.aspx?<%= q %>&DelID=<%= dr["DefaultModelID"] %>">删除</a><% } %></td></tr>
<% } %>
</table>
<% } %>
