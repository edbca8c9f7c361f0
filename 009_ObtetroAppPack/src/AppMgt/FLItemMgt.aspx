<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="链接组编辑" %>
<%@ Register TagPrefix="uc" TagName="FLItemMgt" Src="~/AppPack/AppMgt/FLItemMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>链接组编辑</h3>
<uc:FLItemMgt ID="FLItemMgt_1" runat="server" />
</asp:Content>
