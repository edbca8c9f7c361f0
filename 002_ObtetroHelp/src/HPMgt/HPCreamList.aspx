<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.HPMgt.HPMgt_HPCreamList" %>
<%@ Register TagPrefix="uc" TagName="HPCreamList" Src="~/Help/HPMgt/HPCreamList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HPCreamList ID="HPCreamList_1_1" runat="server" />
</asp:Content>
