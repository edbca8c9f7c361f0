<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPInquiryList_1" %>
<%@ Register TagPrefix="uc" TagName="PageSet" Src="~/COProduct/SiteGeneral/PageSet.ascx" %>
<p>询价服务：<%= IsInquiry == 1 ? "已开启" : "已关闭" %> <asp:LinkButton ID="btnIsOpen" runat="server" OnClick="btnIsOpen_Click" CausesValidation="false" /></p>
<p><a href="COPInquiryList.aspx?Status=0">未处理</a> <a href="COPInquiryList.aspx?Status=1">处理中</a> <a href="COPInquiryList.aspx?Status=3">已处理</a> <a href="COPInquiryList.aspx?Status=2">已作废</a></p>
<h3><%= GetStatusName(Status) %></h3>
<uc:PageSet ID="PageSet1" runat="server" />
<table class="InquiryList">
<tr><th>标题</th><th>产品</th><th>联系人</th><th>时间</th><th>状态</th><th colspan="2">操作</th></tr>
<% foreach (System.Data.DataRow dr in dtCOPInquiry.Rows) { %>
<tr>
<td><a href="COPInquiryMgt.aspx?COPInquiryID=<%= dr["COPInquiryID"] %>"><%= dr["Caption"] %></a></td>
<td><%= GetPDName((int)dr["COPItemID"]) %></td>
<td><%= dr["PostName"] %></td>
<td><%= dr["PostTime"] %></td>
<td><%= GetStatusName((byte)dr["Status"]) %></td>
<td><a href="COPInquiryMgt.aspx?COPInquiryID=<%= dr["COPInquiryID"] %>">处理</a></td>
<td><a href="COPInquiryMgt.aspx?DelID=<%= dr["COPInquiryID"] %>">删除</a></td>
</tr>
<% } %>
</table>
<uc:PageSet ID="PageSet2" runat="server" />
