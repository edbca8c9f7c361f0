namespace Obtetro.FeedBack.HelperCode { public class StringHelper : Obtetro.AppPack.HelperCode.StringHelper { } }
