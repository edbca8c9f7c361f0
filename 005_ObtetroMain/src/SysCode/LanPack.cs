namespace Obtetro.Main.SysCode { public class LanPack : Obtetro.AppPack.SysCode.LanPack { } }
