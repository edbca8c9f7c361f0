namespace Obtetro.Main.MiniCtrl { public class MiniCtrl_MiniFoot : Obtetro.Help.MiniCtrl.MiniCtrl_MiniFoot { } }
