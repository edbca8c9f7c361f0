<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTopicMgt" %>
<%@ Register TagPrefix="uc" TagName="FBTopicMgt" Src="~/FeedBack/FBMgt/FBTopicMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBTopicMgt ID="FBTopicMgt_1_1" runat="server" />
</asp:Content>
