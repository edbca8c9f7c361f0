<%@ Page Language="C#" MasterPageFile="~/Main/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_DefaultModelList" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelList" Src="~/Main/BasicMgt/DefaultModelList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:DefaultModelList ID="DefaultModelList_1_1" runat="server" />
</asp:Content>
