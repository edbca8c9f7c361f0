<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_WebInfoList" %>
<%@ Register TagPrefix="uc" TagName="WebInfoList" Src="~/Main/BasicMgt/WebInfoList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:WebInfoList ID="WebInfoList_1_1" runat="server" />
</asp:Content>
