<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/Help/DefaultMaster.master" Inherits="Obtetro.Help.BasicMgt.BasicMgt_DefaultModelMgt" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelItem" Src="~/Help/BasicMgt/DefaultModelItem_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:DefaultModelItem ID="DefaultModelItem_1_1" runat="server" />
</asp:Content>
