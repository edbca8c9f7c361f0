<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.Product.Product_BigImg" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/COProduct/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/COProduct/SiteGeneral/SiteTail.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<form id="form1" runat="server">
<h2><%= Server.HtmlEncode(Title ?? "") %></h2>
<p><img src="<%= GetCOPItemImg(ImgID, ImgExt, 0) %>" alt="<%= Server.HtmlEncode(Title ?? "") %>" /></p>
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
