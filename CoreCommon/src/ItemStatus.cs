namespace Core.Common
{
    public enum ItemStatus
    {
        Active = 1,
        ReadOnly,  //that is, literally, read only - readonly in database
        Trash = 2  //trashed item - readonly in common parlance
    }
}
