<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPInquiryMgt_1" %>
<table class="Inquiry">
<tr><td>产品</td><td><a href="/COProduct/Product/COPItemView.aspx?I=<%= COPItemID %>"><%= COPItemID %></a></td></tr>
<tr><td>标题</td><td><%= Caption %></td></tr>
<tr><td>事由</td><td><%= Matter %></td></tr>
<tr><td>公司名称</td><td><%= COName %></td></tr>
<tr><td>联系人</td><td><%= PostName %></td></tr>
<tr><td>电子邮件</td><td><%= Email %></td></tr>
<tr><td>电话</td><td><%= TelePhone %></td></tr>
<tr><td>传真</td><td><%= Fax %></td></tr>
<tr><td>备注</td><td><%= Memo %></td></tr>
<tr><td>时间</td><td><%= PostTime %></td></tr>
<tr><td>状态</td><td><%= GetStatusName(OldStatus) %></td></tr>
<tr><td>处理</td><td><asp:RadioButtonList ID="rblStatus" runat="server" RepeatDirection="Horizontal"><asp:ListItem Value="0">未处理</asp:ListItem><asp:ListItem Value="1" Selected="True">处理中</asp:ListItem><asp:ListItem Value="3">已处理</asp:ListItem><asp:ListItem Value="2">已作废</asp:ListItem></asp:RadioButtonList></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="保存" OnClick="btnSend_Click1" />
