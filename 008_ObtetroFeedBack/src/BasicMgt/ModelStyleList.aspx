<%@ Page Language="C#" MasterPageFile="~/FeedBack/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.FeedBack.BasicMgt.BasicMgt_ModelStyleList" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleList" Src="~/FeedBack/BasicMgt/ModelStyleList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:ModelStyleList ID="ModelStyleList_1_1" runat="server" />
</asp:Content>
