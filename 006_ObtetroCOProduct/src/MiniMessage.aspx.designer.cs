namespace Obtetro.COProduct
{
    public partial class MiniMessage
    {
        protected global::Obtetro.COProduct.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected global::Obtetro.COProduct.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected global::Obtetro.COProduct.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected global::Obtetro.COProduct.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;
    }
}
