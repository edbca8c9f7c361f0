namespace Obtetro.Help.SysCode { public class LanPackCollection : Obtetro.Hire.SysCode.LanPackCollection { } }
