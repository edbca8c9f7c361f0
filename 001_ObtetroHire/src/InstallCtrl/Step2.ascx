<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.Hire.InstallCtrl.InstallCtrl_Step2" %>
<h3>许可协议</h3>
<iframe src="/Hire/InstallCtrl/XieYi.aspx" width="600" height="300"></iframe>
<p><asp:CheckBox ID="cboIsAgree" runat="server" Text="我同意许可协议" /></p>
<asp:Button ID="btnSend" runat="server" Text="下一步" OnClick="btnSend_Click" />
