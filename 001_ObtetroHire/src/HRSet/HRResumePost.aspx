<%@ Page Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HRSet.HRSet_HRResumePost" %>
<%@ Register TagPrefix="uc" TagName="SiteHead" Src="~/Hire/SiteGeneral/SiteHead.ascx" %>
<%@ Register TagPrefix="uc" TagName="SiteTail" Src="~/Hire/SiteGeneral/SiteTail.ascx" %>
<%@ Register TagPrefix="uc" TagName="HireLeft" Src="~/Hire/CtrlHire/HireLeft.ascx" %>
<html>
<uc:SiteHead ID="SiteHead1" runat="server" />
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<table width="100%">
<tr>
<td valign="top" width="25%"><uc:HireLeft ID="HireLeft1" runat="server" /></td>
<td valign="top">
<table class="Form">
<tr><td>应聘职位</td><td><asp:Label ID="lblHRPositionID" runat="server" /></td></tr>
<tr><td>姓名</td><td><asp:TextBox ID="txtRMName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtRMName0" runat="server" ControlToValidate="txtRMName" ErrorMessage="请填写姓名" Display="Dynamic" /></td></tr>
<tr><td>简历</td><td><asp:TextBox ID="txtRMInfo" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>简历文件(doc)</td><td><input type="file" id="FileUp" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" OnClick="btnSend_Click" /></td></tr>
</table>
</td>
</tr>
</table>
</form>
<uc:SiteTail ID="SiteTail1" runat="server" />
</body>
</html>
