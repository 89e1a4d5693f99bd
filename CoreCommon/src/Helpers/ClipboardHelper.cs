/*
 * Reports whether the Windows clipboard holds text, turning any clipboard error into a logged
 * false result.
 */
using System;
using System.Windows.Forms;

namespace Core.Common.Helpers
{
    public static class ClipboardHelper
    {
        public static bool ClipboardHasText()
        {
            try
            {
                // Clipboard access needs an STA thread; calls from other threads throw and end in
                // the catch.
                if (Clipboard.ContainsText())
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }

            return false;
        }

    }
}
