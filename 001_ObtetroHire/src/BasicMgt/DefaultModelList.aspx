<%@ Page Language="C#" MasterPageFile="~/Hire/DefaultMaster.master" Title="页面模块" %>
<%@ Register TagPrefix="uc" TagName="DefaultModelList" Src="~/Main/BasicMgt/DefaultModelList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc:DefaultModelList ID="DefaultModelList_1_1" runat="server" />
</asp:Content>
