<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Main.BasicMgt.BasicMgt_CssImgUp_1" %>
<table class="Form">
<tr><td>样式项</td><td><%= ImgName %></td></tr>
<tr><td>当前图片</td><td><img src="/Main<%= OldImgUrl %>" alt="" /> <asp:Button ID="btnImgDown" runat="server" Text="下载" OnClick="btnImgDown_Click" /></td></tr>
<tr><td>新图片</td><td><input type="file" id="FileImg" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="btnSend" runat="server" Text="上传" OnClick="btnSend_Click" />
<asp:Button ID="btnNone" runat="server" Text="不用图片" OnClick="btnNone_Click" /></td></tr>
</table>
