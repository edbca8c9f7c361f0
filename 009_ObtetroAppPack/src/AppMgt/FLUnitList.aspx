<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="链接列表" %>
<%@ Register TagPrefix="uc" TagName="FLUnitList" Src="~/AppPack/AppMgt/FLUnitList_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>链接列表</h3>
<uc:FLUnitList ID="AppMgt_FLUnitList_1" runat="server" />
</asp:Content>
