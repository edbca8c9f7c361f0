<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_ModelStyleList" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleList" Src="~/Hire/BasicMgt/ModelStyleList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:ModelStyleList ID="ModelStyleList_1_1" runat="server" />
</asp:Content>
