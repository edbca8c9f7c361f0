<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.HPMgt.HPMgt_HPArticleMgt" %>
<%@ Register TagPrefix="uc" TagName="HPArticleMgt" Src="~/Help/HPMgt/HPArticleMgt.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HPArticleMgt ID="HPArticleMgt_1_1" runat="server" />
</asp:Content>
