namespace Obtetro.Main.SysCode { public class SiteMenu : Obtetro.AppPack.SysCode.SiteMenu { } }
