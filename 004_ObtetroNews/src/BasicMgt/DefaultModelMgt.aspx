<%@ Page Language="C#" MasterPageFile="~/News/DefaultMaster.master" AutoEventWireup="true" ValidateRequest="false" Inherits="Obtetro.News.BasicMgt.BasicMgt_DefaultModelMgt" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelMgt" Src="~/News/BasicMgt/DefaultModelMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ChpCenter3" runat="server">
<uc:DefaultModelMgt ID="DefaultModelMgt_1_1" runat="server" />
</asp:Content>
