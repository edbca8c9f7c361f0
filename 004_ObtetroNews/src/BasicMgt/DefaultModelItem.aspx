<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.News.BasicMgt.BasicMgt_DefaultModelItem" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelItem" Src="~/News/BasicMgt/DefaultModelItem_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:DefaultModelItem ID="DefaultModelItem_1_1" runat="server" />
</asp:Content>
