namespace Core.Common
{
    /// <summary>
    /// Holds user-facing message text, here a single message shown when saving fails.
    /// </summary>
    public static class Messages
    {
        public const string CannotSave = "There was a problem saving your work. Ensure that no other software is accessing your project, then try again.";
    }
}
