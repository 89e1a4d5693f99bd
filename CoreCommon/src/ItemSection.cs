/*
 * Sections numbered from 1, Book, to 11, WordCount; the default zero matches no member.
 */
namespace Core.Common
{
    public enum ItemSection
    {
        Book = 1,
        Characters,
        Locations,
        Planning,
        Fragments,
        Research,
        Notes,
        Recent,
        SearchAll,
        IxteTo,
        WordCount,
    }
}
