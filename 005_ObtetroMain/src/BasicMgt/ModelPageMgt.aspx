<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_ModelPageMgt" %>
<%@ Register TagPrefix="uc" TagName="ModelPageMgt" Src="~/Main/BasicMgt/ModelPageMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ModelPageMgt ID="ModelPageMgt_1_1" runat="server" />
</asp:Content>
