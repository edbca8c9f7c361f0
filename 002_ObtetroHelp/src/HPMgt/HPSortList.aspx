<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.HPMgt.HPMgt_HPSortList" %>
<%@ Register TagPrefix="uc" TagName="HPSortList" Src="~/Help/HPMgt/HPSortList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HPSortList ID="HPSortList_1_1" runat="server" />
</asp:Content>
