namespace Core.Common
{
    /// <summary>
    /// User license states; Licensed is zero and so the default.
    /// </summary>
    public enum IxteToUserType
    {
        Licensed,
        Pro,
        Trial,
        Expired,
    }
}
