namespace Obtetro.SiteStats
{
    public partial class MiniMessage
    {
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected Obtetro.SiteStats.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;
    }
}
