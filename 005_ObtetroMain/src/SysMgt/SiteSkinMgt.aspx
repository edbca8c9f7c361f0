<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteSkinMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteSkinMgt" Src="~/Main/SysMgt/SiteSkinMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteSkinMgt ID="SiteSkinMgt_1_1" runat="server" />
</asp:Content>
