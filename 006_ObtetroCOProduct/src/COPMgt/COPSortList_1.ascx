<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.COProduct.COPMgt.COPMgt_COPSortList_1" %>
<%@ Register TagPrefix="uc" TagName="SysSearch" Src="~/COProduct/CtrlCOP/SysSearch.ascx" %>
<uc:SysSearch ID="SysSearch1" runat="server" />
<p><a href="COPSortMgt.aspx">添加项目</a></p>
<table class="SortList">
<tr><th>分类名称</th><th>排序</th><th>移动</th><th colspan="6">操作</th></tr>
<%= GetCDSort(0) %>
</table>
