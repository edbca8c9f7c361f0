<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPSortList" %>
<%@ Register TagPrefix="uc" TagName="COPSortList" Src="~/COProduct/COPMgt/COPSortList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPSortList ID="COPSortList_1_1" runat="server" />
</asp:Content>
