namespace Obtetro.Help.HelperCode { public class IOHelper : Obtetro.Hire.HelperCode.IOHelper { } }
