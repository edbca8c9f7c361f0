namespace Obtetro.AppPack { public class DefaultMaster : Obtetro.FeedBack.DefaultMaster { } }
