<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTypeMgt" %>
<%@ Register TagPrefix="uc" TagName="FBTypeMgt" Src="~/FeedBack/FBMgt/FBTypeMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:FBTypeMgt ID="FBTypeMgt_1_1" runat="server" />
</asp:Content>
