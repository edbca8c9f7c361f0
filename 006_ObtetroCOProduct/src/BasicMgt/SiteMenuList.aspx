<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Title="站点菜单" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuList" Src="~/Main/BasicMgt/SiteMenuList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>站点菜单</h3>
<uc:SiteMenuList ID="SiteMenuList_1_1" runat="server" />
</asp:Content>
