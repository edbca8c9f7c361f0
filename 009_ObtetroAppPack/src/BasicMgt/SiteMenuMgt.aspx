<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.AppPack.BasicMgt.BasicMgt_SiteMenuMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuMgt" Src="~/AppPack/BasicMgt/SiteMenuMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:SiteMenuMgt ID="SiteMenuMgt_1_1" runat="server" />
</asp:Content>
