<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.HtmlCreater.SysMgt.SysMgt_HtmlCreatList" %>
<%@ Register TagPrefix="uc" TagName="HtmlCreatList" Src="~/HtmlCreater/SysMgt/HtmlCreatList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:HtmlCreatList ID="HtmlCreatList_1_1" runat="server" />
</asp:Content>
