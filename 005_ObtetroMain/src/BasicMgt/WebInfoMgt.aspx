<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Main.BasicMgt.BasicMgt_WebInfoMgt" %>
<%@ Register TagPrefix="uc" TagName="WebInfoMgt" Src="~/Main/BasicMgt/WebInfoMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:WebInfoMgt ID="WebInfoMgt_1_1" runat="server" />
</asp:Content>
