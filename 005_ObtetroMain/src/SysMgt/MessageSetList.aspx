<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.SysMgt.SysMgt_MessageSetList" %>
<%@ Register TagPrefix="uc" TagName="MessageSetList" Src="~/Main/SysMgt/MessageSetList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:MessageSetList ID="MessageSetList_1_1" runat="server" />
</asp:Content>
