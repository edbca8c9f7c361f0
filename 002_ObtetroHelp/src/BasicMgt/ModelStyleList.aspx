<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.BasicMgt.BasicMgt_ModelStyleList" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleList" Src="~/Help/BasicMgt/ModelStyleList.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ModelStyleList ID="ModelStyleList_1_1" runat="server" />
</asp:Content>
