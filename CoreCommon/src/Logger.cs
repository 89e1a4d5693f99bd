/*
 * Appends one timestamped line per message to a text log. The log's folder and name depend on the
 * application type, which is checked again on every write. A lock keeps writers in this process
 * from interleaving, and any failure to write is dropped.
 */
using System;
using System.IO;

namespace Core.Common
{
    public static class Logger
    {
        private static readonly object LogLock = new object();

        private static string LogFile =>
            Config.AppplicationType == AppType.Word
                ? GeneralHelper.GetOsFolder(OsFolders.HiddenFolderSew) + IxteToConst.IxteToLogFile + ".txt"
                : GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + AtomicConst.AtomicLogFile + ".txt";

        public static void Log(string message, Logtype type = Logtype.LogStandard)
        {
            try
            {
                lock (LogLock)
                {
                    // Each line holds the local time to the second, then DEBUG for LogDebug or
                    // INFO for every other type, then the message.
                    File.AppendAllText(LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {(type == Logtype.LogDebug ? "DEBUG" : "INFO")} {message}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
                // A log that cannot be written must not stop the program.
            }
        }

        public static void LogException(Exception ex, bool logStackTrace = true)
        {
            // With the stack trace the text is the exception's ToString, which includes any inner
            // exceptions; without it only the type name and message are logged, as in
            // "IOException: message".
            Log(logStackTrace ? ex.ToString() : $"{ex.GetType().Name}: {ex.Message}");
        }
    }
}
