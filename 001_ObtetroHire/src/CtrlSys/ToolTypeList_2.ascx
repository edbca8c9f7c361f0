<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.CtrlSys.CtrlSys_ToolTypeList_2" %>
<% foreach (System.Data.DataRow tt in drToolType) { %>
<div class="ToolType"><b><%= tt["ToolTypeName"] %></b>
<ul>
<% foreach (System.Data.DataRow t in dtTool.Select("ToolTypeID=" + tt["ToolTypeID"] + " and IsShow=1", "ListOrder desc")) { %>
<li><a href="<%= GetAppPath((int)t["ToolID"]) %><%= t["ToolUrl"] %>"><%= t["ToolName"] %></a></li>
<% } %>
</ul>
</div>
<% } %>
