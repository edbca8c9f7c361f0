<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_CssImgUp" %>
<%@ Register TagPrefix="uc" TagName="CssImgUp" Src="~/Main/BasicMgt/CssImgUp_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:CssImgUp ID="CssImgUp_1_1" runat="server" />
</asp:Content>
