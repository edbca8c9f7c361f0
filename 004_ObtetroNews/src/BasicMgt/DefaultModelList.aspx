<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Title="页面模块" %>
<%@ MasterType TypeName="Obtetro.News.DefaultMaster" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelList" Src="~/Main/BasicMgt/DefaultModelList_1.ascx" %>
<script runat="server">
protected override void OnLoad(EventArgs e)
{
    Master.Place = 1;
    Master.strChpCenter3 = "页面模块";
    Master.blChpCenter3 = true;
    base.OnLoad(e);
}
</script>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:DefaultModelList ID="DefaultModelList_1_1" runat="server" />
</asp:Content>
