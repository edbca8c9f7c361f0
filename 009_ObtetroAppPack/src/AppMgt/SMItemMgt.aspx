<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="地图编辑" %>
<%@ Register TagPrefix="uc" TagName="SMItemMgt" Src="~/AppPack/AppMgt/SMItemMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>地图编辑</h3>
<uc:SMItemMgt ID="SMItemMgt_1" runat="server" />
</asp:Content>
