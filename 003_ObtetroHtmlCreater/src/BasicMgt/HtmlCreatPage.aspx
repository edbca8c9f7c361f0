<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.BasicMgt.BasicMgt_HtmlCreatPage" %>
<%@ Register TagPrefix="uc" TagName="HtmlCreatPage" Src="~/HtmlCreater/BasicMgt/HtmlCreatPage_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HtmlCreatPage ID="HtmlCreatPage_1_1" runat="server" />
</asp:Content>
