<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelIE" %>
<%@ Register TagPrefix="uc" TagName="SiteModelIE" Src="~/Main/BasicMgt/SiteModelIE_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteModelIE ID="SiteModelIE_1_1" runat="server" />
</asp:Content>
