<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_DefaultModelMgt" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelMgt" Src="~/Hire/BasicMgt/DefaultModelMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:DefaultModelMgt ID="DefaultModelMgt_1_1" runat="server" />
</asp:Content>
