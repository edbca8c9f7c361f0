<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserInfoList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/Main/SiteGeneral/PageSet.ascx" %>
<p><a href="UserInfoMgt.aspx?UserPowerID=<%= Request.QueryString["UserPowerID"] %>">添加用户</a>
用户名 <asp:TextBox ID="txtUserName" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" /></p>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="List">
<tr><th>ID</th><th>用户名</th><th>Email</th><th>权限</th><th>操作</th></tr>
<% foreach (System.Data.DataRow dr in dtUserInfo.Rows) { %>
<tr><td><%= dr["UserInfoID"] %></td><td><%= dr["UserName"] %></td><td><%= dr["Email"] %></td><td><%= GetUserPower((int)dr["UserPowerID"]) %></td>
<td><a href="UserInfoView.aspx?UserInfoID=<%= dr["UserInfoID"] %>">查看/权限</a>
<a href="UserInfoMgt.aspx?UpdateID=<%= dr["UserInfoID"] %>&UserPowerID=<%= dr["UserPowerID"] %>">编辑</a>
<a href="UserInfoMgt.aspx?DelID=<%= dr["UserInfoID"] %>">删除</a></td></tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
