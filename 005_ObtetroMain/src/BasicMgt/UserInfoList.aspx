<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserInfoList" %>
<%@ Register TagPrefix="uc" TagName="UserInfoList" Src="~/Main/BasicMgt/UserInfoList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserInfoList ID="UserInfoList_1_1" runat="server" />
</asp:Content>
