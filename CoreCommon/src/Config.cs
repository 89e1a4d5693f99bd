/*
 * Holds process-wide static switches; EngineSettings reads AppplicationType in its constructor, so
 * it must be set before any EngineSettings is built.
 */
namespace Core.Common
{
    public class Config
    {
        public static AppType AppplicationType = AppType.Unknown;
        public static bool FreeApp = false;
        public static bool AssumeSmartQuotes = true;
        public static bool IncludeDialog = true;
        public static bool IncludeProse = true;
    }
}
