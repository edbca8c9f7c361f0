<%@ Page Language="C#" MasterPageFile="~/SiteStats/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.SiteStats.NetStatsMgt.NetStatsMgt_NetStatsHour" %>
<%@ Register TagPrefix="uc" TagName="NetStatsHour" Src="~/SiteStats/NetStatsMgt/NetStatsHour_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:NetStatsHour ID="NetStatsHour_1_1" runat="server" />
</asp:Content>
