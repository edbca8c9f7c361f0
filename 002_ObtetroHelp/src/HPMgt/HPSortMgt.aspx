<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.HPMgt.HPMgt_HPSortMgt" %>
<%@ Register TagPrefix="uc" TagName="HPSortMgt" Src="~/Help/HPMgt/HPSortMgt.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HPSortMgt ID="HPSortMgt_1_1" runat="server" />
</asp:Content>
