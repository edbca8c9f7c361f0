<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Title="页面区块" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelList" Src="~/Main/BasicMgt/DefaultModelList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>页面区块</h3>
<uc:DefaultModelList ID="DefaultModelList_1_1" runat="server" />
</asp:Content>
