<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Title="区块样式" %>
<%@ Register TagPrefix="uc" TagName="ModelStyleList" Src="~/COProduct/BasicMgt/ModelStyleList_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>区块样式</h3>
<uc:ModelStyleList ID="ModelStyleList_1_1" runat="server" />
</asp:Content>
