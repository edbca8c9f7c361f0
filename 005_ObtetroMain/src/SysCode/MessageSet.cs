namespace Obtetro.Main.SysCode { public class MessageSet : Obtetro.AppPack.SysCode.MessageSet { } }
