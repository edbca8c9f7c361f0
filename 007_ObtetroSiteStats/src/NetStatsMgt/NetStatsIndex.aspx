<%@ Page Language="C#" MasterPageFile="~/SiteStats/DefaultMaster.master" AutoEventWireup="true" Inherits="Obtetro.SiteStats.NetStatsMgt.NetStatsMgt_NetStatsIndex" %>
<%@ Register TagPrefix="uc" TagName="NetStatsIndex" Src="~/SiteStats/NetStatsMgt/NetStatsIndex_1.ascx" %>
<asp:Content ID="Content1" ContentPlaceHolderID="chpCenter3" runat="server">
<uc:NetStatsIndex ID="NetStatsIndex_1_1" runat="server" />
</asp:Content>
