<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteModelList" %>
<%@ Register TagPrefix="uc" TagName="SiteModelList" Src="~/Main/BasicMgt/SiteModelList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteModelList ID="SiteModelList_1_1" runat="server" />
</asp:Content>
