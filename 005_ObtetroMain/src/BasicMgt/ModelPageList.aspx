<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_ModelPageList" %>
<%@ Register TagPrefix="uc" TagName="ModelPageList" Src="~/Main/BasicMgt/ModelPageList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:ModelPageList ID="ModelPageList_1_1" runat="server" />
</asp:Content>
