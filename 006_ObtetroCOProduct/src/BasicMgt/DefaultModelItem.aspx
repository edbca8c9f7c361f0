<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Title="产品区块" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelItem" Src="~/COProduct/BasicMgt/DefaultModelItem_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>产品区块</h3>
<uc:DefaultModelItem ID="DefaultModelItem_1_1" runat="server" />
</asp:Content>
