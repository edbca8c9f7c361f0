<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPCreamList" %>
<%@ Register TagPrefix="uc" TagName="COPCreamList" Src="~/COProduct/COPMgt/COPCreamList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPCreamList ID="COPCreamList_1_1" runat="server" />
</asp:Content>
