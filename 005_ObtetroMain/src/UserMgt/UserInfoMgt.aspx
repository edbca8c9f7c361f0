<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.UserMgt.UserMgt_UserInfoMgt" %>
<%@ Register TagPrefix="uc" TagName="UserInfoMgt" Src="~/Main/UserMgt/UserInfoMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserInfoMgt ID="UserInfoMgt_1_1" runat="server" />
</asp:Content>
