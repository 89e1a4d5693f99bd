namespace Core.Common
{
    /// <summary>
    /// Splash choices; None is zero and so the default value.
    /// </summary>
    public enum IxteToSplash
    {
        None,
        Website,
        Forums,
        UpdateLicense,
        Buy,
        Updates
    }
}
