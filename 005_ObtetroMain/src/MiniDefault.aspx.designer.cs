namespace Obtetro.Main
{
    public partial class MiniDefault
    {
        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniHead MiniHead1;
        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniMessage MiniMessage1;
        protected global::Obtetro.Main.UserSet.UserSet_UserSignIn_1 UserSignIn_1_1;
        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniLeft MiniLeft1;
        protected global::Obtetro.Main.MiniCtrl.MiniCtrl_MiniFoot MiniFoot1;
    }
}
