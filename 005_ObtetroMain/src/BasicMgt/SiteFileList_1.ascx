<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteFileList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/Main/SiteGeneral/PageSet.ascx" %>
<p>模块：<a href="SiteFileList.aspx?WebItemID=0">系统</a>
<% foreach (System.Data.DataRow dr in dtWebItem.Rows) { %><a href="SiteFileList.aspx?WebItemID=<%= dr["WebItemID"] %>"><%= dr["ItemName"] %></a> <% } %></p>
<p><a href="SiteFileUp.aspx?WebItemID=<%= WebItemID %>">上传文件</a>
文件名 <asp:TextBox ID="txtImgName" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" /></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="List">
<tr><th>ID</th><th>文件名</th><th>类型</th><th>预览</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteFile.Rows) { int id = (int)dr["SiteFileID"]; string ext = dr["FileExt"].ToString(); string dir = "/Main/SiteFile/" + new Obtetro.Main.HelperCode.IOHelper().GetFullUri(id, 2000); %>
<tr><td><%= id %></td><td><%= dr["ImgName"] %></td><td><%= ext %></td>
<td><% if (IsImg(ext)) { %><img src="<%= dir %><%= id %>_s.jpg" alt="" /><% } %></td>
<td><a href="SiteFileCode.aspx?SiteFileID=<%= id %>">代码</a>
<a href="SiteFileDown.aspx?SiteFileID=<%= id %>&FileExt=<%= ext %>">下载</a>
<a href="SiteFileUp.aspx?UpdateID=<%= id %>&WebItemID=<%= WebItemID %>">编辑</a>
<a href="SiteFileUp.aspx?DelID=<%= id %>&WebItemID=<%= WebItemID %>">删除</a></td></tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
