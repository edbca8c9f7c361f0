<%@ Control Language="C#" AutoEventWireup="true" Inherits="Obtetro.SiteStats.NetStatsMgt.NetStatsMgt_CtrlSTDate" %>
<div class="CtrlSTDate">
开始日期 <asp:TextBox ID="txtStartTime" runat="server" />
结束日期 <asp:TextBox ID="txtEndTime" runat="server" />
<asp:Button ID="btnStat" runat="server" Text="统计" OnClick="btnStat_Click" />
</div>
