<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelSetUp" %>
<%@ Register TagPrefix="uc" TagName="SiteModelSetUp" Src="~/Main/BasicMgt/SiteModelSetUp_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteModelSetUp ID="SiteModelSetUp_1_1" runat="server" />
</asp:Content>
