<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_ModelStyleList" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleList" Src="~/News/BasicMgt/ModelStyleList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ModelStyleList ID="ModelStyleList_1_1" runat="server" />
</asp:Content>
