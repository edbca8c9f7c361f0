<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.UserMgt.UserMgt_UserPassMgt" %>
<%@ Register TagPrefix="uc" TagName="UserPassMgt" Src="~/Main/UserMgt/UserPassMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserPassMgt ID="UserPassMgt_1_1" runat="server" />
</asp:Content>
