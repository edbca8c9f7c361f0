namespace Obtetro.Help.HelperCode
{
    /// <summary>
    /// UserInfo.UserPowerID 的权限编号
    /// </summary>
    public enum PowerStatus
    {
        SuperAdmin = 10000
    }
}
