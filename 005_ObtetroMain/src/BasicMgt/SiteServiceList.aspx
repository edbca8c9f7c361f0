<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteServiceList" %>
<%@ Register TagPrefix="uc" TagName="SiteServiceList" Src="~/Main/BasicMgt/SiteServiceList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteServiceList ID="SiteServiceList_1_1" runat="server" />
</asp:Content>
