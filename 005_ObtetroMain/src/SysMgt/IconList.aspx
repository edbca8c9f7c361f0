<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_IconList" %>
<%@ Register TagPrefix="uc" TagName="IconList" Src="~/Main/SysMgt/IconList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:IconList ID="IconList_1_1" runat="server" />
</asp:Content>
