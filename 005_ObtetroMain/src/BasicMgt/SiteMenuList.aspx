<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteMenuList" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuList" Src="~/Main/BasicMgt/SiteMenuList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuList ID="SiteMenuList_1_1" runat="server" />
</asp:Content>
