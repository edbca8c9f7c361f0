<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.CtrlModel.CtrlModel_TextModel" %>
<div class="Model<%= ClassType %>" id="Model<%= DefaultModelID %>" style="width:<%= ModelWidth %>;height:<%= ModelHeight %>;<%= StyleString %>">
<% if (IsTitle == 1) { %><h4><%= ModelName %></h4><% } %>
<div class="ModelText"><%= CustomText %></div>
<% if (IsMore == 1) { %><a href="<%= MoreUrl %>"<%= Style == 1 ? " target=\"_blank\"" : "" %>>更多</a><% } %>
</div>
