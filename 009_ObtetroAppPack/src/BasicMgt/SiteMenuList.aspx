<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="站点菜单" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuList" Src="~/Main/BasicMgt/SiteMenuList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:SiteMenuList ID="SiteMenuList_1_1" runat="server" />
</asp:Content>
