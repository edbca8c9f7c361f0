<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.HireMgt.HireMgt_HRResumeMgt_1" %>
<table class="Form">
<tr><td>应聘职位</td><td><asp:Label ID="lblHRPositionID" runat="server" /></td></tr>
<tr><td>姓名</td><td><%= RMName %></td></tr>
<tr><td>简历</td><td><%= RMInfo %></td></tr>
<tr><td>投递日期</td><td><%= PostDate %></td></tr>
<tr><td>当前状态</td><td><%= StatusName %></td></tr>
<tr><td>简历文件</td><td><% if (ResumeFileUri != "") { %><asp:Button ID="btnDown" runat="server" Text="下载简历" OnClick="btnDown_Click" CausesValidation="false" /><% } else { %>无<% } %></td></tr>
<tr><td>处理</td><td><asp:RadioButtonList ID="rboStatus" runat="server" RepeatDirection="Horizontal">
<asp:ListItem Value="0">未阅</asp:ListItem><asp:ListItem Value="1">已通知</asp:ListItem><asp:ListItem Value="2">不录取</asp:ListItem><asp:ListItem Value="3">已面试</asp:ListItem><asp:ListItem Value="4">已录取</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>面试日期</td><td><asp:TextBox ID="txtInterviewDate" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" Visible="false" /></td></tr>
</table>
<p><a href="HRResumeList.aspx">返回简历</a></p>
