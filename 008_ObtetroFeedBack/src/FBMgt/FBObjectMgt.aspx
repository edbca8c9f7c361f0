<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBObjectMgt" %>
<%@ Register TagPrefix="uc" TagName="FBObjectMgt" Src="~/FeedBack/FBMgt/FBObjectMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBObjectMgt ID="FBObjectMgt_1_1" runat="server" />
</asp:Content>
