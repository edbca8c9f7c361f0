<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPItemSearch" %>
<%@ Register TagPrefix="uc" TagName="COPItemSearch" Src="~/COProduct/COPMgt/COPItemSearch_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPItemSearch ID="COPItemSearch_1_1" runat="server" />
</asp:Content>
