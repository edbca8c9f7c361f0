<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.HPMgt.HPMgt_HPArticleList" %>
<%@ Register TagPrefix="uc" TagName="HPArticleList" Src="~/Help/HPMgt/HPArticleList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HPArticleList ID="HPArticleList_1_1" runat="server" />
</asp:Content>
