<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBItemList" %>
<%@ Register TagPrefix="uc" TagName="FBItemList" Src="~/FeedBack/FBMgt/FBItemList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBItemList ID="FBItemList_1_1" runat="server" />
</asp:Content>
