namespace Obtetro.News.NewsMgt
{
    public partial class NewsMgt_NWTopicSearch_1
    {
        protected global::Obtetro.News.CtrlNews.CtrlNews_SysSearch SysSearch1;

        protected global::Obtetro.News.SiteGeneral.SiteGeneral_PageSet PageSet2;

        protected global::Obtetro.News.SiteGeneral.SiteGeneral_PageSet PageSet1;
    }
}
