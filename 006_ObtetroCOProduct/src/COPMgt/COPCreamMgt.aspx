<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPCreamMgt" %>
<%@ Register TagPrefix="uc" TagName="COPCreamMgt" Src="~/COProduct/COPMgt/COPCreamMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPCreamMgt ID="COPCreamMgt_1_1" runat="server" />
</asp:Content>
