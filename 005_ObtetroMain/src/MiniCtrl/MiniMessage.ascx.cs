namespace Obtetro.Main.MiniCtrl { public class MiniCtrl_MiniMessage : Obtetro.Help.MiniCtrl.MiniCtrl_MiniMessage { } }
