<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.FeedBack.FBMgt.FBMgt_FBTopicMgt_1" %>
<p><a href="FBTopicList.aspx?FBItemID=<%= Request.QueryString["FBItemID"] %>">留言列表</a></p>
<table>
<tr><td>项目</td><td><%= ItemName %></td></tr>
<tr><td>类型</td><td><%= TypeName %></td></tr>
<tr><td>对象</td><td><%= ObjectName %></td></tr>
<tr><td>留言人</td><td><%= oFBTopic.SendUser %></td></tr>
<tr><td>内容</td><td><%= oFBTopic.Matter %></td></tr>
<tr><td>时间</td><td><%= oFBTopic.SendTime %> (<%= oFBTopic.SendIP %>)</td></tr>
<tr><td>个人信息</td><td><%= oFBTopic.SendUserInfo %></td></tr>
<tr><td>网络联系</td><td><%= oFBTopic.NetContact %></td></tr>
<tr><td>联系方式</td><td><%= oFBTopic.ContactWay %></td></tr>
<tr><td>回复</td><td><asp:TextBox ID="txtReMatter" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
<asp:RegularExpressionValidator ID="EtxtReMatter0" runat="server" ControlToValidate="txtReMatter" ValidationExpression="[\s\S]{0,4000}" ErrorMessage="回复最多4000字" Display="Dynamic" /></td></tr>
</table>
<asp:Button ID="btnSend" runat="server" Text="回复" OnClick="btnSend_Click" />
