<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_StyleMgt" %>
<%@ Register TagPrefix="uc" TagName="StyleMgt" Src="~/Main/BasicMgt/StyleMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:StyleMgt ID="StyleMgt_1_1" runat="server" />
</asp:Content>
