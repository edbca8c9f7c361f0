<%@ Page Language="C#" MasterPageFile="~/COProduct/DefaultMaster.master" AutoEventWireup="true" Title="区块编辑" ValidateRequest="false" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelMgt" Src="~/Main/BasicMgt/DefaultModelMgt_1.ascx" %>
<asp:Content ID="Content3" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>区块编辑</h3>
<uc:DefaultModelMgt ID="DefaultModelMgt_1_1" runat="server" />
</asp:Content>
