namespace Obtetro.Main.SysCode { public class ModelStyle : Obtetro.AppPack.App_Code.ModelStyle { } }
