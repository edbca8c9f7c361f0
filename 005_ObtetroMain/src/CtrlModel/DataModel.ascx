<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.CtrlModel.CtrlModel_DataModel" %>
<div class="Model<%= ClassType %>" id="Model<%= DefaultModelID %>" style="width:<%= ModelWidth %>;height:<%= ModelHeight %>;<%= StyleString %>">
<% if (IsTitle == 1) { %><h4><%= ModelName %></h4><% } %>
<%= DataString %>
</div>
