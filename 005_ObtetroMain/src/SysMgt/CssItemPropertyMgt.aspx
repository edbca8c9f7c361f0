<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Main.SysMgt.SysMgt_CssItemPropertyMgt" %>
<%@ Register TagPrefix="uc" TagName="CssItemPropertyMgt" Src="~/Main/SysMgt/CssItemPropertyMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:CssItemPropertyMgt ID="CssItemPropertyMgt_1_1" runat="server" />
</asp:Content>
