/*
 * Resolves and creates user and application folders, checks and cleans folder names, and wraps
 * common file, folder and list operations. GetOsFolder builds nested folders by resolving their
 * parent folder first, so each level is created in turn, and like GetExeFolder it returns paths
 * ending in exactly one separator. The copy and DPI helpers catch exceptions, log them through
 * Logger and return a fallback, while the load, write and folder-copy helpers let I/O errors reach
 * the caller. The load helpers append to the given list rather than replacing its contents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace Core.Common
{
    public static class GeneralHelper
    {
        public static string GetOsFolder(OsFolders folder)
        {
            // Nested entries recurse, e.g. MyDocsSewProProjects resolves MyDocsSewPro, then
            // MyDocsSew, then MyDocs, and each call creates its own folder; an unlisted enum value
            // throws.
            var path = folder switch
            {
                OsFolders.MyDocs => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                OsFolders.MyDocsAs => Path.Combine(GetOsFolder(OsFolders.MyDocs), AtomicConst.NewAtomicName),
                OsFolders.MyDocsSew => Path.Combine(GetOsFolder(OsFolders.MyDocs), IxteToConst.IxteToName),
                OsFolders.MyDocsSewPro => Path.Combine(GetOsFolder(OsFolders.MyDocsSew), IxteToConst.IxteToPro),
                OsFolders.MyDocsSewProProjects => Path.Combine(GetOsFolder(OsFolders.MyDocsSewPro), IxteToConst.IxteToProjects),
                OsFolders.MyPictures => Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
                OsFolders.AppDataAs => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AtomicConst.AtomicProductName),
                OsFolders.AppDataSew => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), IxteToConst.SEWProductName),
                OsFolders.HiddenFolderAs => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AtomicConst.HiddenFolderAs),
                OsFolders.HiddenMetaFolder => Path.Combine(GetOsFolder(OsFolders.HiddenFolderAs), AtomicConst.DbFolder),
                OsFolders.HiddenFolderSew => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), IxteToConst.HiddenFolderSew),
                OsFolders.Desktop => Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                _ => throw new ArgumentOutOfRangeException(nameof(folder)),
            };

            // Does nothing if the folder exists; a permission or I/O failure is thrown to the
            // caller, unlike in CreateFolderIfMissing.
            Directory.CreateDirectory(path);
            // "C:\Docs" and "C:\Docs\" both become "C:\Docs\", so callers can append a file name
            // directly.
            return path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public static string GetExeFolder()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            return folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public static void CreateFolderIfMissing(string folder, bool logError)
        {
            // Failures are always swallowed; logError only decides whether they are logged.
            try
            {
                Directory.CreateDirectory(folder);
            }
            catch (Exception ex)
            {
                if (logError)
                {
                    Logger.LogException(ex, false);
                }
            }
        }

        /// <summary>
        /// Checked together with the platform's own invalid file-name characters, so these are
        /// rejected even where that list is shorter.
        /// </summary>
        private static readonly char[] InvalidFolderChars = "<>:\"/\\|?*".ToCharArray();

        public static bool IsInvalidFolder(string name)
        {
            // True when any character falls in either set; an empty name returns false.
            return name.IndexOfAny(InvalidFolderChars) >= 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0;
        }

        public static string MakeValidFolder(string name)
        {
            // Drops each character that is invalid on its own, then trims spaces, e.g. " a:b?c "
            // gives "abc"; the result may be empty.
            return new string(name.Where(c => !IsInvalidFolder(c.ToString())).ToArray()).Trim();
        }

        // The folder "name" inside "folder", or the first free one of "name (2)", "name (3)"...
        public static string GetNextFolderName(string folder, string name)
        {
            // Trailing separators are removed so the suffix follows the name. If "name" and "name
            // (2)" exist, the loop returns "name (3)"; only folders are checked, not files.
            var path = Path.Combine(folder, name).TrimEnd('\\', '/');
            var next = path;
            for (var i = 2; Directory.Exists(next); i++)
            {
                next = $"{path} ({i})";
            }

            return next;
        }

        public static bool CopyFile(string source, string destination, bool overwrite)
        {
            try
            {
                // Throws when the destination exists and overwrite is false, which the catch turns
                // into false.
                File.Copy(source, destination, overwrite);
                return File.Exists(destination);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
                return false;
            }
        }

        public static string GetFileType(FileType type)
        {
            // Unlisted types give an empty string.
            return type switch
            {
                FileType.FileDocx => AtomicConst.FileDocx,
                FileType.FileOdt => AtomicConst.FileOdt,
                FileType.FileRtf => AtomicConst.FileRtf,
                FileType.FileText => AtomicConst.FileTxt,
                FileType.FileDoc => AtomicConst.FileDoc,
                FileType.FilePdf => AtomicConst.FilePdf,
                FileType.FileHtml => AtomicConst.FileHtml,
                _ => string.Empty,
            };
        }

        public static void LoadFile(List<string> lines, string path)
        {
            // A missing file leaves the list unchanged.
            if (File.Exists(path))
            {
                lines.AddRange(File.ReadAllLines(path));
            }
        }

        public static List<string> LoadFile(string path)
        {
            var lines = new List<string>();
            LoadFile(lines, path);
            return lines;
        }

        // The lines as one text, one a line, as a memo editor shows them.
        public static string GetStringlistAsString(List<string> lines)
        {
            // An empty list gives an empty string.
            return string.Join(Environment.NewLine, lines);
        }

        // The destination becomes a copy of the source.
        public static void CopyLists(List<string> source, List<string> destination)
        {
            // Passing the same list as both arguments leaves it empty, since it is cleared first.
            destination.Clear();
            destination.AddRange(source);
        }

        public static void WriteFile(List<string> lines, string path)
        {
            // Replaces any existing file.
            File.WriteAllLines(path, lines);
        }

        public static void CopyFolderContents(string source, string destination, bool overwrite)
        {
            if (!Directory.Exists(source))
            {
                return;
            }

            // Only files are listed, so empty subfolders are not recreated.
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Cuts the source prefix to get the relative path, e.g. "C:\a" and "C:\a\b\c.txt"
                // give "b\c.txt"; the leading separator is trimmed so Path.Combine does not treat
                // it as rooted.
                var target = Path.Combine(destination, file.Substring(source.Length).TrimStart('\\', '/'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Existing files are skipped when not overwriting, so File.Copy is never called
                // for them.
                if (overwrite || !File.Exists(target))
                {
                    File.Copy(file, target, overwrite);
                }
            }
        }

        public static int GetDpi()
        {
            try
            {
                // A zero handle gives a Graphics for the desktop, whose horizontal DPI is
                // returned.
                using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return (int)graphics.DpiX;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
                // 96 is the standard DPI at 100% scaling.
                return 96;
            }
        }
    }
}
