<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.BasicMgt.BasicMgt_HtmlCreatPro" %>
<%@ Register TagPrefix="uc" TagName="HtmlCreatPro" Src="~/HtmlCreater/BasicMgt/HtmlCreatPro_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HtmlCreatPro ID="HtmlCreatPro_1_1" runat="server" />
</asp:Content>
