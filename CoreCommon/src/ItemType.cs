namespace Core.Common
{
    public enum ItemType
    {
        Book = 0,
        Folder,
        Scene,
        Note,
        BookmarkInt, //bookmark from binder
        BookmarkExt, // bookmark from ext file
        File,
        Character,
        Location
    }
}
