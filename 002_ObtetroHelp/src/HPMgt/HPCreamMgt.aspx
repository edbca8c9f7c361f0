<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.HPMgt.HPMgt_HPCreamMgt" %>
<%@ Register TagPrefix="uc" TagName="HPCreamMgt" Src="~/Help/HPMgt/HPCreamMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HPCreamMgt ID="HPCreamMgt_1_1" runat="server" />
</asp:Content>
