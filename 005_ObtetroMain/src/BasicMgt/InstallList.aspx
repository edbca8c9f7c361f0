<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_InstallList" %>
<%@ Register TagPrefix="uc" TagName="InstallList" Src="~/Main/BasicMgt/InstallList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:InstallList ID="InstallList_1_1" runat="server" />
</asp:Content>
