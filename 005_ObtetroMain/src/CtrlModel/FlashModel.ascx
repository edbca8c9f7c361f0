<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.CtrlModel.CtrlModel_FlashModel" %>
<div class="Model<%= ClassType %>" id="Model<%= DefaultModelID %>" style="<%= StyleString %>">
<% if (IsTitle == 1) { %><h4><%= ModelName %></h4><% } %>
<embed src="/Main/ModelFile/<%= DefaultModelID %>.swf" width="<%= ModelWidth %>" height="<%= ModelHeight %>" type="application/x-shockwave-flash" />
<% if (IsMore == 1) { %><a href="<%= MoreUrl %>">更多</a><% } %>
</div>
