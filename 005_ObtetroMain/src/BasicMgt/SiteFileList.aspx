<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteFileList" %>
<%@ Register TagPrefix="uc" TagName="SiteFileList" Src="~/Main/BasicMgt/SiteFileList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteFileList ID="SiteFileList_1_1" runat="server" />
</asp:Content>
