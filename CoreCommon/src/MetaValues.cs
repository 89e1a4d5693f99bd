namespace Core.Common
{
    /// <summary>
    /// Key names for project metadata values; each string equals its field name, so nameof gives
    /// the same text.
    /// </summary>
    public static class MetaValues
    {
        public const string CurrentAtomicVersion = "CurrentAtomicVersion";
        public const string BookCreationDate = "BookCreationDate";
        public const string BookAutoAction = "BookAutoAction";
    }
}
