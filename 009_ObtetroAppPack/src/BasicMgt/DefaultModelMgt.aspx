<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.AppPack.BasicMgt.BasicMgt_DefaultModelMgt" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelMgt" Src="~/AppPack/BasicMgt/DefaultModelMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:DefaultModelMgt ID="DefaultModelMgt_1_1" runat="server" />
</asp:Content>
