<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Title="产品菜单" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuItem" Src="~/COProduct/BasicMgt/SiteMenuItem_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>产品菜单</h3>
<uc:SiteMenuItem ID="SiteMenuItem_1_1" runat="server" />
</asp:Content>
