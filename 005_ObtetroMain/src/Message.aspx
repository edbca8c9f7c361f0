<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main._Message" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Main/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Main/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserSignIn" Src="~/Main/UserSet/UserSignIn.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<form id="form1" runat="server">
<p>信息编号：<%= MessageID %></p>
<uc:UserSignIn ID="UserSignIn_1_1" runat="server" />
</form>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
