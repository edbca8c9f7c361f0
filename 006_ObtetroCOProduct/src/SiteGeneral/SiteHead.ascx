<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.SiteGeneral.SiteGeneral_SiteHead" %>
<%@ Register TagPrefix="uc" TagName="MessageInfo" Src="~/COProduct/SiteGeneral/MessageInfo.ascx" %>
<head id="Head1" runat="server">
<title><%= SiteTitle %></title>
<link href="/Main/Styles/main.css" rel="stylesheet" type="text/css" />
<%= Obtetro.Main.HelperCode.SiteCodeHelper.GetSiteCode(1) %>
</head>
<div class="SiteHead">
<% foreach (System.Data.DataRow dr in dtSiteMenu.Rows) { %>
<a href="<%= GetMenuUrl(dr["LinkUrl"].ToString(), (int)dr["WebItemID"]) %>" target="<%= GetTarget((byte)dr["TargetMode"]) %>"><%= dr["MenuName"] %></a>
<% } %>
</div>
<div class="SiteLink"><a href="/Main/Default.aspx">首页</a> > <a href="/COProduct/Product/COPIndex.aspx">产品</a><%= SiteLink %></div>
<uc:MessageInfo ID="MessageInfo1" runat="server" />
