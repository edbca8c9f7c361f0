<%@ Page Language="C#" MasterPageFile="~/AppPack/DefaultMaster.master" Title="链接编辑" %>
<%@ Register TagPrefix="uc" TagName="FLUnitMgt" Src="~/AppPack/AppMgt/FLUnitMgt_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<h3>链接编辑</h3>
<uc:FLUnitMgt ID="FLUnitMgt_1" runat="server" />
</asp:Content>
