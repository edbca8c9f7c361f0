<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteCodeList" %>
<%@ Register TagPrefix="uc" TagName="SiteCodeList" Src="~/Main/SysMgt/SiteCodeList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteCodeList ID="SiteCodeList_1_1" runat="server" />
</asp:Content>
