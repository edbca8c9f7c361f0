<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteServiceMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteServiceMgt" Src="~/Main/BasicMgt/SiteServiceMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteServiceMgt ID="SiteServiceMgt_1_1" runat="server" />
</asp:Content>
