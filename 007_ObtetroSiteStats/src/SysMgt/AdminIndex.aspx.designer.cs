namespace Obtetro.SiteStats.SysMgt
{
    public partial class SysMgt_AdminIndex
    {
        protected SysMgt_AdminIndex_1 AdminIndex_1_1;
    }
}
