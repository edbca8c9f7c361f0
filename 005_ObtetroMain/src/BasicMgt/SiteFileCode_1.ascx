<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_SiteFileCode_1" %>
<% string code = (FileExt == "jpg" || FileExt == "gif" || FileExt == "png" || FileExt == "bmp")
    ? "<img src=\"" + ImgUrl + "\" width=\"" + entWidth + "\" height=\"" + entHeight + "\" alt=\"" + ImgName + "\" />"
    : "<a href=\"" + ImgUrl + "\">" + ImgName + "</a>"; %>
<table class="Form">
<tr><td>文件</td><td><%= SiteFileID %> <%= ImgName %> (<%= FileExt %>)</td></tr>
<tr><td>地址</td><td><input type="text" size="60" value="<%= ImgUrl %>" /></td></tr>
<tr><td>代码</td><td><textarea rows="3" cols="60"><%= Server.HtmlEncode(code) %></textarea></td></tr>
<tr><td>预览</td><td><%= code %></td></tr>
</table>
