<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteSkinIE" %>
<%@ Register TagPrefix="uc" TagName="SiteSkinIE" Src="~/Main/BasicMgt/SiteSkinIE_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteSkinIE ID="SiteSkinIE_1_1" runat="server" />
</asp:Content>
