<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerList" %>
<%@ Register TagPrefix="uc" TagName="UserPowerList" Src="~/Main/BasicMgt/UserPowerList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserPowerList ID="UserPowerList_1_1" runat="server" />
</asp:Content>
