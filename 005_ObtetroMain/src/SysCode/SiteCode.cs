namespace Obtetro.Main.SysCode { public class SiteCode : Obtetro.AppPack.SysCode.SiteCode { } }
