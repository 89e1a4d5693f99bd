/*
 * Flags a project file opened from inside an archive. That is a path containing a .zip folder or a
 * Rar$ folder, with no .atomic\atomic.meta file beside it.
 */
using System.IO;

namespace Scribbler.Code.Common
{
    public static class ZipHelper
    {
        public static bool IsProjectAnArchive(string projectFile)
        {
            var projPath = Path.GetDirectoryName(projectFile);
            var meta = $"{projPath}\\{ ".atomic"}\\{"atomic.meta"}";
            //zipped files
            if (projectFile.IndexOf(".zip\\") != -1 && !File.Exists(meta))
                return true;
            //rar files
            if (projectFile.IndexOf("\\Rar$") != -1 && !File.Exists(meta))
                return true;
            return false;
        }
    }
}
