<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteServiceItem" %>
<%@ Register TagPrefix="uc" TagName="SiteServiceItem" Src="~/Main/BasicMgt/SiteServiceItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteServiceItem ID="SiteServiceItem_1_1" runat="server" />
</asp:Content>
