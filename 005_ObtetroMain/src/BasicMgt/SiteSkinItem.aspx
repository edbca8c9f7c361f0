<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteSkinItem" %>
<%@ Register TagPrefix="uc" TagName="SiteSkinItem" Src="~/Main/BasicMgt/SiteSkinItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteSkinItem ID="SiteSkinItem_1_1" runat="server" />
</asp:Content>
