namespace Core.Common
{
    /// <summary>
    /// License states; Invalid comes last, so the default is AddIn, not Invalid.
    /// </summary>
    public enum LicenseStatus
    {
        AddIn,
        Pro,
        Invalid
    }
}
