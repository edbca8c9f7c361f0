<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_SiteMenuItem" %>
<%@ Register TagPrefix="uc" TagName="SiteMenuItem" Src="~/Hire/BasicMgt/SiteMenuItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:SiteMenuItem ID="SiteMenuItem_1_1" runat="server" />
</asp:Content>
