namespace Obtetro.Help { public class DefaultMaster : Obtetro.Main.DefaultMaster { } }
