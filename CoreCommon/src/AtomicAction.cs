/*
 * Two item actions, Open and Delete; Open is the zero default.
 */
namespace Core.Common
{
    public enum AtomicAction
    {
        Open,
        Delete,
    }
}
