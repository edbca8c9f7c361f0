<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.BasicMgt.BasicMgt_FullTextMgt" %>
<%@ Register TagPrefix="uc" TagName="FullTextMgt" Src="~/Help/BasicMgt/FullTextMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:FullTextMgt ID="FullTextMgt_1_1" runat="server" />
</asp:Content>
