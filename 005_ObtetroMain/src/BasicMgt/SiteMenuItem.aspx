<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteMenuItem" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuItem" Src="~/Main/BasicMgt/SiteMenuItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteMenuItem ID="SiteMenuItem_1_1" runat="server" />
</asp:Content>
