namespace Core.Common
{
    /// <summary>
    /// Text case modes; Regular is zero and so the default.
    /// </summary>
    public enum CurrentCase
    {
        Regular,
        Upper,
        Lower,
        Title,
    }
}
