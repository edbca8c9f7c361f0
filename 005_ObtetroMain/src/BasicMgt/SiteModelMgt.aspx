<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteModelMgt" Src="~/Main/BasicMgt/SiteModelMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteModelMgt ID="SiteModelMgt_1_1" runat="server" />
</asp:Content>
