<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_LanPackList" %>
<%@ Register TagPrefix="uc" TagName="LanPackList" Src="~/Main/BasicMgt/LanPackList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:LanPackList ID="LanPackList_1_1" runat="server" />
</asp:Content>
