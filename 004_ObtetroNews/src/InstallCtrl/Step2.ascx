<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.News.InstallCtrl.InstallCtrl_Step2" %>
<h3>许可协议</h3>
<p><a href="/News/InstallCtrl/XieYi.aspx" target="_blank">阅读许可协议</a></p>
<asp:CheckBox ID="cboIsAgree" runat="server" Text="我同意许可协议" />
<asp:Button ID="btnSend" runat="server" Text="下一步" OnClick="btnSend_Click" />
