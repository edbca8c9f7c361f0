<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Main.SysMgt.SysMgt_SiteCodeMgt" %>
<%@ Register TagPrefix="uc" TagName="SiteCodeMgt" Src="~/Main/SysMgt/SiteCodeMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteCodeMgt ID="SiteCodeMgt_1_1" runat="server" />
</asp:Content>
