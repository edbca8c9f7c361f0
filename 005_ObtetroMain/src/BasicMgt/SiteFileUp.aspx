<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteFileUp" %>
<%@ Register TagPrefix="uc" TagName="SiteFileUp" Src="~/Main/BasicMgt/SiteFileUp_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteFileUp ID="SiteFileUp_1_1" runat="server" />
</asp:Content>
