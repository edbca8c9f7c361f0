<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SqlDataMgt" %>
<%@ Register TagPrefix="uc" TagName="SqlDataMgt" Src="~/Main/BasicMgt/SqlDataMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SqlDataMgt ID="SqlDataMgt_1_1" runat="server" />
</asp:Content>
