/*
 * Tells whether a path lies in a cloud-synced folder by looking for a known provider name anywhere
 * in it, ignoring case.
 */
using System;

namespace Core.Common.Helpers
{
    public static class CloudHelper
    {
        public static string[] CloudDrives = { @"OneDrive", @"Google Drive", @"Dropbox", @"iDrive", @"Amazon Drive", @"iCloud" };

        public static bool IsCloudFolder(string path)
        {
            foreach (var drive in CloudDrives)
            {
                // Any substring counts, so a folder named MyDropboxNotes also matches; a null path
                // throws.
                if (path.IndexOf(drive, 0, StringComparison.OrdinalIgnoreCase) != -1)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
