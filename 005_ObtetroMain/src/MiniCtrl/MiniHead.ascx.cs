namespace Obtetro.Main.MiniCtrl { public class MiniCtrl_MiniHead : Obtetro.Help.MiniCtrl.MiniCtrl_MiniHead { } }
