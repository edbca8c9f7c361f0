<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="网站地图" %>
<%@ Register TagPrefix="uc" TagName="SMItemList" Src="~/AppPack/AppMgt/SMItemList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>网站地图</h3>
<uc:SMItemList ID="AppMgt_SMItemList_1" runat="server" />
</asp:Content>
