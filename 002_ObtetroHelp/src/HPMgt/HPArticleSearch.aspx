<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.HPMgt.HPMgt_HPArticleSearch" %>
<%@ Register TagPrefix="uc" TagName="HPArticleSearch" Src="~/Help/HPMgt/HPArticleSearch_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HPArticleSearch ID="HPArticleSearch_1_1" runat="server" />
</asp:Content>
