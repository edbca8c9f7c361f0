<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="地图分类" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>地图分类</h3>
<% string SMItemID = Request.QueryString["SMItemID"] ?? "0"; System.Data.DataTable dtSMSort = new Obtetro.AppPack.App_Code.SMSortCollection().ListSMSortByItemMgt(int.Parse(SMItemID)); %>
<p><a href="SMItemList.aspx">地图列表</a> <a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>">添加分类</a></p>
<table class="List">
<tr><th>ID</th><th>分类名称</th><th>链接地址</th><th>排序</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSMSort.Rows) { %>
<tr>
<td><%= dr["SMSortID"] %></td>
<td><%= new String('-', 2 * (dr["SortPath"].ToString().Split(',').Length - 3)) %><%= dr["SortName"] %><% if ((int)dr["IsDel"] != 0) { %> (已删除)<% } %></td>
<td><%= dr["LinkUrl"] %></td>
<td><%= dr["ListOrder"] %> <a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>&UPOrdID=<%= dr["SMSortID"] %>">上移</a> <a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>&DNOrdID=<%= dr["SMSortID"] %>">下移</a></td>
<td><a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>&SMSortID=<%= dr["SMSortID"] %>">添加子类</a>
<a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>&UpdateID=<%= dr["SMSortID"] %>">编辑</a>
<% if ((int)dr["IsDel"] == 0) { %><a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>&PreDelID=<%= dr["SMSortID"] %>">删除</a><% } else { %><a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>&NoDelID=<%= dr["SMSortID"] %>">恢复</a> <a href="SMSortMgt.aspx?SMItemID=<%= SMItemID %>&DelID=<%= dr["SMSortID"] %>">彻底删除</a><% } %></td>
</tr>
<% } %>
</table>
</asp:Content>
