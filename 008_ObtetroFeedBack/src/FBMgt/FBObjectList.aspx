<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBObjectList" %>
<%@ Register TagPrefix="uc" TagName="FBObjectList" Src="~/FeedBack/FBMgt/FBObjectList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBObjectList ID="FBObjectList_1_1" runat="server" />
</asp:Content>
