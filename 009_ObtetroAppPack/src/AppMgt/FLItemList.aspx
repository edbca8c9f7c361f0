<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="友情链接" %>
<%@ Register TagPrefix="uc" TagName="FLItemList" Src="~/AppPack/AppMgt/FLItemList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>友情链接</h3>
<uc:FLItemList ID="AppMgt_FLItemList_1" runat="server" />
</asp:Content>
