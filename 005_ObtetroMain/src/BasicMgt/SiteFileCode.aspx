<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteFileCode" %>
<%@ Register TagPrefix="uc" TagName="SiteFileCode" Src="~/Main/BasicMgt/SiteFileCode_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteFileCode ID="SiteFileCode_1_1" runat="server" />
</asp:Content>
