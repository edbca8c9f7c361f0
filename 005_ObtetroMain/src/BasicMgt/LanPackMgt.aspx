<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_LanPackMgt" %>
<%@ Register TagPrefix="uc" TagName="LanPackMgt" Src="~/Main/BasicMgt/LanPackMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:LanPackMgt ID="LanPackMgt_1_1" runat="server" />
</asp:Content>
