/*
 * Direction of a tree operation: loading or saving.
 */
namespace Scribbler.Code
{
    public enum TreeAction
    {
        ActionLoad,
        ActionSave
    }
}
