<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_IconMgt" %>
<%@ Register TagPrefix="uc" TagName="IconMgt" Src="~/Main/SysMgt/IconMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:IconMgt ID="IconMgt_1_1" runat="server" />
</asp:Content>
