<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPSortMgt" %>
<%@ Register TagPrefix="uc" TagName="COPSortMgt" Src="~/COProduct/COPMgt/COPSortMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPSortMgt ID="COPSortMgt_1_1" runat="server" />
</asp:Content>
