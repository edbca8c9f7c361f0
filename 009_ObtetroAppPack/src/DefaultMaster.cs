namespace Obtetro.AppPack { public class DefaultMaster : Obtetro.Main.DefaultMaster { } }
