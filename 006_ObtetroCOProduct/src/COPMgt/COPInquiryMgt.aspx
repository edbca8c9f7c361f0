<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPInquiryMgt" %>
<%@ Register TagPrefix="uc" TagName="COPInquiryMgt" Src="~/COProduct/COPMgt/COPInquiryMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:COPInquiryMgt ID="COPInquiryMgt_1_1" runat="server" />
</asp:Content>
