<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_ModelStyleMgt" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleMgt" Src="~/Hire/BasicMgt/ModelStyleMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:ModelStyleMgt ID="ModelStyleMgt_1_1" runat="server" />
</asp:Content>
