namespace Obtetro.COProduct.SysMgt
{
    public partial class SysMgt_AdminIndex
    {
        protected global::Obtetro.COProduct.SysMgt.SysMgt_AdminIndex_1 AdminIndex_1_1;
    }
}
