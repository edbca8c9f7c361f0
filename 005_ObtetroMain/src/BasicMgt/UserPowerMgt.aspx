<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_UserPowerMgt" %>
<%@ Register TagPrefix="uc" TagName="UserPowerMgt" Src="~/Main/BasicMgt/UserPowerMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:UserPowerMgt ID="UserPowerMgt_1_1" runat="server" />
</asp:Content>
