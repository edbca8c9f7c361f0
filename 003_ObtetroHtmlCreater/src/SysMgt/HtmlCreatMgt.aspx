<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SysMgt.SysMgt_HtmlCreatMgt" %>
<%@ Register TagPrefix="uc" TagName="HtmlCreatMgt" Src="~/HtmlCreater/SysMgt/HtmlCreatMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HtmlCreatMgt ID="HtmlCreatMgt_1_1" runat="server" />
</asp:Content>
