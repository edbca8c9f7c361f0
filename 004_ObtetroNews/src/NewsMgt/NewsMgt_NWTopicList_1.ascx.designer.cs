namespace Obtetro.News.NewsMgt
{
    public partial class NewsMgt_NWTopicList_1
    {
        protected global::Obtetro.News.SiteGeneral.SiteGeneral_PageSet PageSet2;

        protected global::Obtetro.News.SiteGeneral.SiteGeneral_PageSet PageSet1;
    }
}
