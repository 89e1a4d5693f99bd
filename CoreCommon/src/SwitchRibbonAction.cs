namespace Core.Common
{
    /// <summary>
    /// Two ribbon targets; WordProcessor is zero and so the default.
    /// </summary>
    public enum SwitchRibbonAction
    {
        WordProcessor,
        Project,
    }
}
