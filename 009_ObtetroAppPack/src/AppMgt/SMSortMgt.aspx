<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="分类编辑" %>
<%@ Register TagPrefix="uc" TagName="SMSortMgt" Src="~/AppPack/AppMgt/SMSortMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>分类编辑</h3>
<uc:SMSortMgt ID="AppMgt_SMSortMgt_1" runat="server" />
</asp:Content>
