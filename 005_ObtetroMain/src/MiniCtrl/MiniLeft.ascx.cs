namespace Obtetro.Main.MiniCtrl { public class MiniCtrl_MiniLeft : Obtetro.Help.MiniCtrl.MiniCtrl_MiniLeft { } }
