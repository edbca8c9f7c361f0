<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.NewsMgt.NewsMgt_NWTopicMgt_1" %>
<table>
<tr><td>分类</td><td><asp:Label ID="lblNWSortID" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox ID="txtCaption" runat="server" MaxLength="200" /></td></tr>
<tr><td>副标题</td><td><asp:TextBox ID="txtVCaption" runat="server" MaxLength="200" /></td></tr>
<tr><td>简介</td><td><asp:TextBox ID="txtIntro" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>内容</td><td><asp:TextBox ID="txtMatter" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>发布时间</td><td><asp:TextBox ID="txtPostTime" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:TextBox ID="txtAuthor" runat="server" /></td></tr>
<tr><td>来源</td><td><asp:TextBox ID="txtComeFrom" runat="server" /></td></tr>
<tr><td>状态</td><td><asp:RadioButtonList ID="rblStatus" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
<asp:ListItem Value="1" Selected="True">发布</asp:ListItem><asp:ListItem Value="0">不发布</asp:ListItem></asp:RadioButtonList></td></tr>
<tr><td>标签</td><td><asp:TextBox ID="txtTAG" runat="server" /></td></tr>
<tr><td>转向链接</td><td><asp:TextBox ID="txtGoUrl" runat="server" /></td></tr>
<tr><td>排序</td><td><asp:TextBox ID="txtListOrder" runat="server" Text="0" /></td></tr>
<tr><td>图片</td><td><input type="file" id="FileImg" runat="server" />
<% if (!string.IsNullOrEmpty(ImgExt)) { %><img src="<%= GetNWTopicImg(UpdateID, ImgExt) %>" alt="" /><% } %></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="添加" OnClick="btnSend_Click" />
<asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" Visible="false" />
