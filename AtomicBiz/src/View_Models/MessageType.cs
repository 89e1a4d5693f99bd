/*
 * Lists three message kinds; without explicit values they number from zero: Success 0, Error 1,
 * Warning 2.
 */
namespace AtomicBiz.View_Models
{
    public enum MessageType
    {
        Success,
        Error,
        Warning
    }
}
