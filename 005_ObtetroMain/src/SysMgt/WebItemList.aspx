<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_WebItemList" %>
<%@ Register TagPrefix="uc" TagName="WebItemList" Src="~/Main/SysMgt/WebItemList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:WebItemList ID="WebItemList_1_1" runat="server" />
</asp:Content>
