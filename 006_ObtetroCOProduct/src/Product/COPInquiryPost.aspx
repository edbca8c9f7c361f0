<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.Product.Product_COPInquiryPost" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/COProduct/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/COProduct/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="SearchHead" Src="~/COProduct/CtrlCOP/SearchHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="TypeMenu" Src="~/COProduct/CtrlCOP/TypeMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="COPCreamMenu" Src="~/COProduct/CtrlCOP/COPCreamMenu.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<uc:SearchHead ID="SearchHead1" runat="server" />
<form id="form1" runat="server">
<table width="100%">
<tr>
<td valign="top" width="25%">
<uc:TypeMenu ID="TypeMenu1" runat="server" />
<uc:COPCreamMenu ID="COPCreamMenu1" runat="server" />
</td>
<td valign="top">
<h2>询价：<%= PDName %></h2>
<table>
<tr><td>标题</td><td><asp:TextBox ID="txtCaption" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtCaption0" runat="server" ControlToValidate="txtCaption" ErrorMessage="请填写标题" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtCaption1" runat="server" ControlToValidate="txtCaption" ValidationExpression="^[\s\S]{0,100}$" ErrorMessage="标题最多100字" Display="Dynamic" /></td></tr>
<tr><td>事由</td><td><asp:TextBox ID="txtMatter" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtMatter1" runat="server" ControlToValidate="txtMatter" ErrorMessage="请填写事由" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtMatter0" runat="server" ControlToValidate="txtMatter" ValidationExpression="^[\s\S]{0,100}$" ErrorMessage="事由最多100字" Display="Dynamic" /></td></tr>
<tr><td>公司名称</td><td><asp:TextBox ID="txtCOName" runat="server" MaxLength="100" />
<asp:RequiredFieldValidator ID="RtxtCOName0" runat="server" ControlToValidate="txtCOName" ErrorMessage="请填写公司名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtCOName1" runat="server" ControlToValidate="txtCOName" ValidationExpression="^[\s\S]{0,100}$" ErrorMessage="公司名称最多100字" Display="Dynamic" /></td></tr>
<tr><td>联系人</td><td><asp:TextBox ID="txtPostName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtPostName0" runat="server" ControlToValidate="txtPostName" ErrorMessage="请填写联系人" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtPostName1" runat="server" ControlToValidate="txtPostName" ValidationExpression="^[\s\S]{0,50}$" ErrorMessage="联系人最多50字" Display="Dynamic" /></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="100" />
<asp:RegularExpressionValidator ID="EtxtEmail0" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" Display="Dynamic" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txtTelePhone" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTelePhone" ErrorMessage="请填写电话" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtTelePhone0" runat="server" ControlToValidate="txtTelePhone" ValidationExpression="^[\d\-\s\(\)\+]{0,50}$" ErrorMessage="电话格式不正确" Display="Dynamic" /></td></tr>
<tr><td>传真</td><td><asp:TextBox ID="txtFax" runat="server" MaxLength="50" />
<asp:RegularExpressionValidator ID="EtxtFax0" runat="server" ControlToValidate="txtFax" ValidationExpression="^[\d\-\s\(\)\+]{0,50}$" ErrorMessage="传真格式不正确" Display="Dynamic" /></td></tr>
<tr><td>备注</td><td><asp:TextBox ID="txtMemo" runat="server" TextMode="MultiLine" Rows="5" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="提交询价" OnClick="btnSend_Click" />
</td>
</tr>
</table>
<uc:SiteTail ID="SiteTail1" runat="server" />
</form>
</body>
</html>
