<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelList_1" %>
<p><a href="SiteModelMgt.aspx">添加模版</a> <a href="SiteModelIE.aspx">导入模版</a></p>
<table class="List">
<tr><th></th><th>ID</th><th>模版名称</th><th>使用中</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteModel.Rows) { %>
<tr><td><input type="radio" name="SiteModelID" value="<%= dr["SiteModelID"] %>" /></td><td><%= dr["SiteModelID"] %></td><td><%= dr["ModelName"] %></td><td><%= dr["IsDefault"].ToString() == "1" ? "是" : "" %></td><td><%= dr["ListOrder"] %></td>
<td><a href="SiteModelSetUp.aspx?SiteModelID=<%= dr["SiteModelID"] %>">安装</a>
<a href="SiteModelMgt.aspx?UpdateID=<%= dr["SiteModelID"] %>">编辑</a>
<a href="SiteModelMgt.aspx?UPOrdID=<%= dr["SiteModelID"] %>">上移</a>
<a href="SiteModelMgt.aspx?DNOrdID=<%= dr["SiteModelID"] %>">下移</a>
<% if (dr["IsDel"].ToString() == "0") { %><a href="SiteModelMgt.aspx?PreDelID=<%= dr["SiteModelID"] %>">预删</a> <a href="SiteModelMgt.aspx?DelID=<%= dr["SiteModelID"] %>">删除</a><% } else { %><a href="SiteModelMgt.aspx?NoDelID=<%= dr["SiteModelID"] %>">恢复</a> <a href="SiteModelMgt.aspx?DelID=<%= dr["SiteModelID"] %>">删除</a><% } %></td></tr>
<% } %>
</table>
<input type="submit" name="btnChoose" value="安装选中的模版" />
