<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTopicList" %>
<%@ Register TagPrefix="uc" TagName="FBTopicList" Src="~/FeedBack/FBMgt/FBTopicList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBTopicList ID="FBTopicList_1_1" runat="server" />
</asp:Content>
