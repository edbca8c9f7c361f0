<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.BasicMgt.BasicMgt_ModelStyleMgt" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleMgt" Src="~/Help/BasicMgt/ModelStyleMgt.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ModelStyleMgt ID="ModelStyleMgt_1_1" runat="server" />
</asp:Content>
