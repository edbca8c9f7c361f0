<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.AppPack.BasicMgt.BasicMgt_DefaultModelMgt_1" %>
<p>模块类型：<%= ModelModeName %></p>
<table class="Form">
<tr><td>模块名称</td><td><asp:TextBox ID="txtModelName" runat="server" MaxLength="50" />
<asp:RegularExpressionValidator ID="EtxtModelName1" runat="server" ControlToValidate="txtModelName" ValidationExpression="^[^<>']{0,50}$" ErrorMessage="模块名称不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<tr><td>位置</td><td><asp:RadioButtonList ID="rblModelPlace" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">头</asp:ListItem><asp:ListItem Value="2">左</asp:ListItem><asp:ListItem Value="3">右</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示标题</td><td><asp:RadioButtonList ID="rblIsTitle" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>显示样式</td><td><asp:RadioButtonList ID="rblShowType" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td>宽度</td><td><asp:TextBox ID="txtModelWidth" runat="server" Text="100%" /></td></tr>
<tr><td>高度</td><td><asp:TextBox ID="txtModelHeight" runat="server" /></td></tr>
<tr><td>外框</td><td><asp:RadioButtonList ID="rboClassType" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem><asp:ListItem Value="3">3</asp:ListItem></asp:RadioButtonList></td></tr>
<% if (ModelMode == 1) { %>
<tr><td>文本内容</td><td><asp:TextBox ID="txtCustomText" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
<% } if (ModelMode == 5) { %>
<tr><td>脚本</td><td><asp:TextBox ID="txtScript" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
<% } if (ModelMode == 2) { %>
<tr><td>图片</td><td><input type="file" id="FileImg" runat="server" /> <% if (!String.IsNullOrEmpty(ImgExt)) { %><img src="/Main/ModelFile/<%= UpdateID %>.<%= ImgExt %>" /><% } %></td></tr>
<tr><td>图片链接</td><td><asp:TextBox ID="txtImgLink" runat="server" />
<asp:RegularExpressionValidator ID="EtxtImgLink0" runat="server" ControlToValidate="txtImgLink" ValidationExpression="^[^<>']{0,200}$" ErrorMessage="链接不能含有&lt;&gt;'" Display="Dynamic" /></td></tr>
<% } if (ModelMode == 3) { %>
<tr><td>FLASH</td><td><input type="file" id="FileFlash" runat="server" /></td></tr>
<% } if (ModelMode == 4) { %>
<tr><td>绑定数量</td><td><asp:TextBox ID="txtBindCon" runat="server" /></td></tr>
<tr><td>绑定方式</td><td><asp:RadioButtonList ID="rblBindMode" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="1" Selected="True">最新</asp:ListItem><asp:ListItem Value="2">推荐</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>标题字数</td><td><asp:TextBox ID="txtBindTCut" runat="server" /></td></tr>
<tr><td>内容字数</td><td><asp:TextBox ID="txtBindCCut" runat="server" /></td></tr>
<tr><td>绑定标题</td><td><asp:TextBox ID="txtBindTitle" runat="server" /></td></tr>
<tr><td>绑定内容</td><td><asp:TextBox ID="txtBindContent" runat="server" /></td></tr>
<tr><td>绑定链接</td><td><asp:TextBox ID="txtBindLink" runat="server" /></td></tr>
<tr><td>绑定封面</td><td><input type="file" id="ImgUp" runat="server" /> <%= BindImg %></td></tr>
<% } %>
<tr><td>更多链接</td><td><asp:RadioButtonList ID="rblIsMore" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList>
<asp:TextBox ID="txtMoreUrl" runat="server" /></td></tr>
<tr><td>样式</td><td><asp:RadioButtonList ID="rblStyle" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">默认</asp:ListItem><asp:ListItem Value="1">自定义</asp:ListItem></asp:RadioButtonList>
<asp:TextBox ID="txtStyleString" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:DropDownList ID="ddlListOrder" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
