<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPItemList" %>
<%@ Register TagPrefix="uc" TagName="COPItemList" Src="~/COProduct/COPMgt/COPItemList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPItemList ID="COPItemList_1_1" runat="server" />
</asp:Content>
