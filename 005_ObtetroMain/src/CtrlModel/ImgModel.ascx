<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.CtrlModel.CtrlModel_ImgModel" %>
<div class="Model<%= ClassType %>" id="Model<%= DefaultModelID %>" style="<%= StyleString %>">
<% if (IsTitle == 1) { %><h4><%= ModelName %></h4><% } %>
<a href="<%= ImgLink %>"<%= Style == 1 ? " target=\"_blank\"" : "" %>><img src="/Main/ModelFile/<%= DefaultModelID %>.<%= ImgExt %>" width="<%= ModelWidth %>" height="<%= ModelHeight %>" alt="<%= ModelName %>" /></a>
<% if (IsMore == 1) { %><a href="<%= MoreUrl %>">更多</a><% } %>
</div>
