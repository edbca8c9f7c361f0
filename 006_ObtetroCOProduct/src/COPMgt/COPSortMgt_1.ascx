<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPSortMgt_1" %>
<h3>添加<%= TitleName %></h3>
<table>
<tr><td>分类名称</td><td><asp:TextBox ID="txtSortName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RtxtSortName0" runat="server" ControlToValidate="txtSortName" ErrorMessage="请填写分类名称" Display="Dynamic" />
<asp:RegularExpressionValidator ID="EtxtSortName1" runat="server" ControlToValidate="txtSortName" ValidationExpression="^[\s\S]{1,50}$" ErrorMessage="分类名称最多50字" Display="Dynamic" /></td></tr>
<tr><td>显示方式</td><td><asp:RadioButtonList ID="rblShowMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">图文</asp:ListItem><asp:ListItem Value="2">列表</asp:ListItem><asp:ListItem Value="3">图片</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>分页条数</td><td><asp:TextBox ID="txtPageSize" runat="server" Text="12" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPageSize" ErrorMessage="请填写分页条数" Display="Dynamic" /></td></tr>
<tr><td>显示价格</td><td><asp:RadioButtonList ID="rblIsPrice" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>标题截取</td><td><asp:TextBox ID="txtTitleCut" runat="server" Text="30" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtTitleCut" ErrorMessage="请填写标题截取" Display="Dynamic" /></td></tr>
<tr><td>简介截取</td><td><asp:TextBox ID="txtIntroCut" runat="server" Text="100" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtIntroCut" ErrorMessage="请填写简介截取" Display="Dynamic" /></td></tr>
<tr><td>图片宽度</td><td><asp:TextBox ID="txtBindImgWidth" runat="server" Text="120" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtBindImgWidth" ErrorMessage="请填写图片宽度" Display="Dynamic" /></td></tr>
<tr><td>时间显示</td><td><asp:RadioButtonList ID="rblTimeShowMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">不显示</asp:ListItem><asp:ListItem Value="1">显示</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>推荐条数</td><td><asp:TextBox ID="txtCreamSize" runat="server" Text="5" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtCreamSize" ErrorMessage="请填写推荐条数" Display="Dynamic" /></td></tr>
<tr><td>相关条数</td><td><asp:TextBox ID="txtAboutSize" runat="server" Text="5" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtAboutSize" ErrorMessage="请填写相关条数" Display="Dynamic" /></td></tr>
<tr><td>显示搜索</td><td><asp:RadioButtonList ID="rblIsSearch" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>分类菜单</td><td><asp:RadioButtonList ID="rblTypeMenuMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">本级</asp:ListItem><asp:ListItem Value="1">全部</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" Visible="false" OnClick="btnUpdate_Click" />
