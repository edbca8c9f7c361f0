<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.AjaxFileInfo.AjaxFileInfo_SiteFileTool" %>
<%@ Register TagPrefix="uc" TagName="AjaxPageSet" Src="~/Main/SiteGeneral/AjaxPageSet.ascx" %>
<div id="EditImageList">
<% foreach (System.Data.DataRow dr in dtSiteFile.Rows) { %>
<a href="<%= GetImgUrl((int)dr["SiteFileID"], 0) %>"><img src="<%= GetImgUrl((int)dr["SiteFileID"], 1) %>" alt="<%= dr["ImgName"] %>" /></a>
<% } %>
<uc:AjaxPageSet ID="PageSet1" runat="server" />
</div>
