namespace Core.Common
{
    /// <summary>
    /// Product editions; an unset value reads as Desktop, the zero member.
    /// </summary>
    public enum IxteToProduct
    {
        Desktop,
        AddinCreative,
        AddinCreativePlus,
        AddinPro,
        AddinEnterprise,
        AddinAtomic,
    }
}
