<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.News.BasicMgt.BasicMgt_ModelStyleMgt" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleMgt" Src="~/News/BasicMgt/ModelStyleMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ModelStyleMgt ID="ModelStyleMgt_1_1" runat="server" />
</asp:Content>
