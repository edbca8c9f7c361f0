<%@ Page Language="C#" ValidateRequest="false" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPItemMgt" %>
<%@ Register TagPrefix="uc" TagName="COPItemMgt" Src="~/COProduct/COPMgt/COPItemMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPItemMgt ID="COPItemMgt_1_1" runat="server" />
</asp:Content>
