<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.HPMgt.HPMgt_HPSortMgt_1" %>
<h3><%= TitleName %></h3>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtSortName" runat="server" /></td></tr>
<tr><td>显示方式</td><td><asp:RadioButtonList ID="rblShowMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">列表</asp:ListItem><asp:ListItem Value="1">目录</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>目录大小</td><td><asp:TextBox ID="txtIndexSize" runat="server" Text="10" /></td></tr>
<tr><td>标题截取</td><td><asp:TextBox ID="txtTitleCut" runat="server" Text="30" /></td></tr>
<tr><td>推荐条数</td><td><asp:TextBox ID="txtCreamSize" runat="server" Text="10" /></td></tr>
<tr><td>排行条数</td><td><asp:TextBox ID="txtRankSize" runat="server" Text="10" /></td></tr>
<tr><td>相关条数</td><td><asp:TextBox ID="txtAboutSize" runat="server" Text="10" /></td></tr>
<tr><td>可否搜索</td><td><asp:RadioButtonList ID="rblIsSearch" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">可以</asp:ListItem><asp:ListItem Value="0">不可以</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
