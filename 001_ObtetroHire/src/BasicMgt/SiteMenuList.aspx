<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" Title="菜单列表" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuList" Src="~/Main/BasicMgt/SiteMenuList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:SiteMenuList ID="SiteMenuList_1_1" runat="server" />
</asp:Content>
