namespace Obtetro.Hire.SysCode { public class MessageSet : Obtetro.Help.SysCode.MessageSet { } }
