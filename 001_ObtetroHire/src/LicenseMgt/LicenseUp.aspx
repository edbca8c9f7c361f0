<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" Title="证书" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<table>
<tr><td>证书</td><td></td></tr>
</table>
<p>证书由主程序管理：<a href="/Main/LicenseMgt/LicenseUp.aspx">上传证书</a></p>
</asp:Content>
