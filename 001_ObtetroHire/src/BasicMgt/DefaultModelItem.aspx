<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Hire.BasicMgt.BasicMgt_DefaultModelItem" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelItem" Src="~/Hire/BasicMgt/DefaultModelItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:DefaultModelItem ID="DefaultModelItem_1_1" runat="server" />
</asp:Content>
