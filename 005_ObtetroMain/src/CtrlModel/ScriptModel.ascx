<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.CtrlModel.CtrlModel_ScriptModel" %>
<div class="Model<%= ClassType %>" id="Model<%= DefaultModelID %>" style="width:<%= ModelWidth %>;height:<%= ModelHeight %>;<%= StyleString %>">
<% if (IsTitle == 1) { %><h4><%= ModelName %></h4><% } %>
<%= CustomText %>
<% if (IsMore == 1) { %><a href="<%= MoreUrl %>">更多</a><% } %>
</div>
