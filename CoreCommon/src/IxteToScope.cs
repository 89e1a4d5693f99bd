namespace Core.Common
{
    /// <summary>
    /// The scope of a check; Scene is zero and so the default.
    /// </summary>
    public enum IxteToScope
    {
        Scene,
        Folder,
        Document,
    }
}
