namespace Obtetro.Help.HelperCode { public class CreatHtmlHelper : Obtetro.Hire.HelperCode.CreatHtmlHelper { } }
