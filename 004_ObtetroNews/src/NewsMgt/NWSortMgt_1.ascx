<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWSortMgt_1" %>
<h3>添加<%= TitleName %></h3>
<table>
<tr><td>名称</td><td><asp:TextBox ID="txtSortName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtSortName0" runat="server" ControlToValidate="txtSortName" ErrorMessage="请填写名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtSortName1" runat="server" ControlToValidate="txtSortName" ValidationExpression="[^<>']{1,50}" ErrorMessage="名称含有非法字符" Display="Dynamic" /></td></tr>
<tr><td>浏览方式</td><td><asp:RadioButtonList ID="rblShowMode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Selected="True">标题列表</asp:ListItem><asp:ListItem Value="2">标题简介</asp:ListItem><asp:ListItem Value="3">图文列表</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>分页条数</td><td><asp:TextBox ID="txtPageSize" runat="server" Text="20" /><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPageSize" ErrorMessage="请填写分页条数" Display="Dynamic" /></td></tr>
<tr><td>标题长度</td><td><asp:TextBox ID="txtTitleCut" runat="server" Text="30" /><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitleCut" ErrorMessage="请填写标题长度" Display="Dynamic" /></td></tr>
<tr><td>简介长度</td><td><asp:TextBox ID="txtIntroCut" runat="server" Text="100" /><asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtIntroCut" ErrorMessage="请填写简介长度" Display="Dynamic" /></td></tr>
<tr><td>图片宽度</td><td><asp:TextBox ID="txtBindImgWidth" runat="server" Text="30%" /><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtBindImgWidth" ErrorMessage="请填写图片宽度" Display="Dynamic" /></td></tr>
<tr><td>时间显示</td><td><asp:RadioButtonList ID="rblTimeShowMode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0">不显示</asp:ListItem><asp:ListItem Value="1" Selected="True">日期</asp:ListItem><asp:ListItem Value="2">日期时间</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>推荐个数</td><td><asp:TextBox ID="txtCreamSize" runat="server" Text="5" /><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCreamSize" ErrorMessage="请填写推荐个数" Display="Dynamic" /></td></tr>
<tr><td>相关个数</td><td><asp:TextBox ID="txtAboutSize" runat="server" Text="5" /><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtAboutSize" ErrorMessage="请填写相关个数" Display="Dynamic" /></td></tr>
<tr><td>搜索条</td><td><asp:RadioButtonList ID="rblIsSearch" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Selected="True">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>栏目菜单</td><td><asp:RadioButtonList ID="rblTypeMenuMode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="0">不显示</asp:ListItem><asp:ListItem Value="1" Selected="True">下级栏目</asp:ListItem><asp:ListItem Value="2">全部栏目</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
