namespace Core.Common
{
    /// <summary>
    /// Task pane placements; All is its own member, not a combination of flags.
    /// </summary>
    public enum IxteToTaskPanes
    {
        Left,
        Bottom,
        All,
    }
}
