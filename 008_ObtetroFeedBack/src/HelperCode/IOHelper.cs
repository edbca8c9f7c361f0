namespace Obtetro.FeedBack.HelperCode { public class IOHelper : Obtetro.AppPack.HelperCode.IOHelper { } }
