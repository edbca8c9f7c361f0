namespace Obtetro.Main.SysCode { public class WebItem : Obtetro.AppPack.SysCode.WebItem { } }
