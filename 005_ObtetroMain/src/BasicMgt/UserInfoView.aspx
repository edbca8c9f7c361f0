<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserInfoView" %>
<%@ Register TagPrefix="uc" TagName="UserInfoView" Src="~/Main/BasicMgt/UserInfoView_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserInfoView ID="UserInfoView_1_1" runat="server" />
</asp:Content>
