/*
 * The default zero value is Word, not Unknown, for unset fields.
 */
namespace Core.Common
{
    public enum AppType
    {
        Word,
        AtomicScribbler,
        Unknown,
    }
}
