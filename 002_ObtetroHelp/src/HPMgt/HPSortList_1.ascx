<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Help.HPMgt.HPMgt_HPSortList_1" %>
<%@ Register TagPrefix="uc" TagName="SysSearch" Src="~/Help/CtrlHelp/SysSearch.ascx" %>
<uc:SysSearch ID="SysSearch1" runat="server" />
<p><a href="HPSortMgt.aspx">添加项目</a></p>
<table class="HPSortList">
<thead><tr><th>名称</th><th>排序</th><th>调整</th><th colspan="6">操作</th></tr></thead>
<%= GetCDSort(0) %>
</table>
