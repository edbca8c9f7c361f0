<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack._Default" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/FeedBack/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/FeedBack/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageTool" Src="~/FeedBack/SiteGeneral/PageTool.ascx" %>
<%@ Register TagPrefix="uc" TagName="ItemMenu" Src="~/FeedBack/CtrlTopic/ItemMenu.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<form id="Form1" runat="server">
<table width="100%">
<tr>
<td valign="top" width="180"><uc:ItemMenu ID="ItemMenu1" runat="server" /><a href="/FeedBack/Topic/TopicPost.aspx?S=<%= Request.QueryString["S"] %>">发表留言页</a></td>
<td valign="top">
<h3><%= ItemName %></h3>
<div class="ItemInfo"><%= ItemInfo %></div>
<uc:PageTool ID="PageTool1" runat="server" />
<table class="List">
<% foreach (System.Data.DataRow dr in dtFBTopic.Rows) { %>
<tr><td><b><%= dr["SendUser"] %></b> <%= GetIP(dr["SendIP"].ToString()) %> <%= dr["SendTime"] %></td></tr>
<tr><td class="Matter"><%= dr["Matter"] %></td></tr>
<% if ((int)dr["ReUserID"] > 0) { %><tr><td class="ReMatter">回复：<%= dr["ReMatter"] %></td></tr><% } %>
<% } %>
</table>
<uc:PageTool ID="PageTool2" runat="server" />
<h4>发表留言</h4>
<table>
<tr><td>类型</td><td><asp:RadioButtonList ID="rblFBTypeID" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td>对象</td><td><asp:DropDownList ID="ddlFBObjectID" runat="server" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtMatter" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
<asp:RequiredFieldValidator ID="RtxtMatter0" runat="server" ControlToValidate="txtMatter" ErrorMessage="请填写内容" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtMatter1" runat="server" ControlToValidate="txtMatter" ValidationExpression="[\s\S]{1,4000}" ErrorMessage="内容最多4000字" Display="Dynamic" /></td></tr>
<tr><td>姓名</td><td><asp:TextBox ID="txtSendUser" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtSendUser0" runat="server" ControlToValidate="txtSendUser" ErrorMessage="请填写姓名" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtSendUser1" runat="server" ControlToValidate="txtSendUser" ValidationExpression="[\s\S]{1,50}" ErrorMessage="姓名最多50字" Display="Dynamic" /></td></tr>
<tr><td>个人信息</td><td><asp:TextBox ID="txtSendUserInfo" runat="server" MaxLength="200" />
<asp:RegularExpressionValidator ID="EtxtSendUserInfo0" runat="server" ControlToValidate="txtSendUserInfo" ValidationExpression="[\s\S]{0,200}" ErrorMessage="个人信息最多200字" Display="Dynamic" /></td></tr>
<tr><td>网络联系</td><td><asp:TextBox ID="txtNetContact" runat="server" MaxLength="100" />
<asp:RegularExpressionValidator ID="EtxtNetContact0" runat="server" ControlToValidate="txtNetContact" ValidationExpression="[\s\S]{0,100}" ErrorMessage="网络联系最多100字" Display="Dynamic" /></td></tr>
<tr><td>联系方式</td><td><asp:TextBox ID="txtContactWay" runat="server" MaxLength="200" />
<asp:RegularExpressionValidator ID="EtxtContactWay0" runat="server" ControlToValidate="txtContactWay" ValidationExpression="[\s\S]{0,200}" ErrorMessage="联系方式最多200字" Display="Dynamic" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" OnClick="btnSend_Click" />
</td>
</tr>
</table>
</form>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
