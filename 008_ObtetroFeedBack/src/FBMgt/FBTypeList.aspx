<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTypeList" %>
<%@ Register TagPrefix="uc" TagName="FBTypeList" Src="~/FeedBack/FBMgt/FBTypeList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBTypeList ID="FBTypeList_1_1" runat="server" />
</asp:Content>
