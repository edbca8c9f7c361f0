<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserInfoMgt" %>
<%@ Register TagPrefix="uc" TagName="UserInfoMgt" Src="~/Main/BasicMgt/UserInfoMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserInfoMgt ID="UserInfoMgt_1_1" runat="server" />
</asp:Content>
