<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.AjaxFileInfo.AjaxFileInfo_SiteFileTool" %>
<%@ Register TagPrefix="uc" TagName="AjaxPageSet" Src="~/Hire/SiteGeneral/AjaxPageSet.ascx" %>
<div id="EditImageList">
<table class="List">
<tr><th>图片</th><th>名称</th></tr>
<% foreach (System.Data.DataRow dr in dtSiteFile.Rows) { %>
<tr><td><a href="<%= GetImgUrl((int)dr["SiteFileID"], 0) %>"><img src="<%= GetImgUrl((int)dr["SiteFileID"], 1) %>" alt="" /></a></td><td><%= dr["ImgName"] %></td></tr>
<% } %>
</table>
<uc:AjaxPageSet ID="PageSet1" runat="server" />
</div>
