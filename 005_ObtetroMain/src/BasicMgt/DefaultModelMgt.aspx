<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Main.BasicMgt.BasicMgt_DefaultModelMgt" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelMgt" Src="~/Main/BasicMgt/DefaultModelMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:DefaultModelMgt ID="DefaultModelMgt_1_1" runat="server" />
</asp:Content>
