namespace Obtetro.Help.HelperCode
{
    /// <summary>
    /// Page layout codes for DefaultMaster.Place (1 = admin layout, full width).
    /// </summary>
    public enum PlaceCode
    {
        Admin = 1
    }
}
