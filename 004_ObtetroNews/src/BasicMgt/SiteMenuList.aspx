<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Title="站点菜单" %>
<%@ MasterType TypeName="Obtetro.News.DefaultMaster" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuList" Src="~/Main/BasicMgt/SiteMenuList_1.ascx" %>
<script runat="server">
protected override void OnLoad(EventArgs e)
{
    Master.Place = 1;
    Master.strChpCenter3 = "站点菜单";
    Master.blChpCenter3 = true;
    base.OnLoad(e);
}
</script>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuList ID="SiteMenuList_1_1" runat="server" />
</asp:Content>
