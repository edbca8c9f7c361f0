<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBItemMgt" %>
<%@ Register TagPrefix="uc" TagName="FBItemMgt" Src="~/FeedBack/FBMgt/FBItemMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBItemMgt ID="FBItemMgt_1_1" runat="server" />
</asp:Content>
