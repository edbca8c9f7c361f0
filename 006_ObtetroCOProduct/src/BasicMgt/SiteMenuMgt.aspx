<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Title="菜单编辑" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuMgt" Src="~/Main/BasicMgt/SiteMenuMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>菜单编辑</h3>
<uc:SiteMenuMgt ID="SiteMenuMgt_1_1" runat="server" />
</asp:Content>
