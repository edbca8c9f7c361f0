<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteCodeSet" %>
<%@ Register TagPrefix="uc" TagName="SiteCodeSet" Src="~/Main/BasicMgt/SiteCodeSet_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:SiteCodeSet ID="SiteCodeSet_1_1" runat="server" />
</asp:Content>
