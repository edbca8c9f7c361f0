<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.BasicMgt.BasicMgt_SiteMenuItem" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuItem" Src="~/Help/BasicMgt/SiteMenuItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuItem ID="SiteMenuItem_1_1" runat="server" />
</asp:Content>
