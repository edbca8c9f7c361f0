<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.AppPack.BasicMgt.BasicMgt_SiteMenuItem" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuItem" Src="~/AppPack/BasicMgt/SiteMenuItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:SiteMenuItem ID="SiteMenuItem_1_1" runat="server" />
</asp:Content>
