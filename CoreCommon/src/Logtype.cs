namespace Core.Common
{
    /// <summary>
    /// Two log levels; LogStandard is zero and so the default.
    /// </summary>
    public enum Logtype
    {
        LogStandard,
        LogDebug
    }
}
