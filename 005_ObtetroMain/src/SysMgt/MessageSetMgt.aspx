<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_MessageSetMgt" %>
<%@ Register TagPrefix="uc" TagName="MessageSetMgt" Src="~/Main/SysMgt/MessageSetMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:MessageSetMgt ID="MessageSetMgt_1_1" runat="server" />
</asp:Content>
