<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPInquiryList" %>
<%@ Register TagPrefix="uc" TagName="COPInquiryList" Src="~/COProduct/COPMgt/COPInquiryList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPInquiryList ID="COPInquiryList_1_1" runat="server" />
</asp:Content>
