/*
 * Keeps recently opened book paths in recentbooks.txt under the AppDataAs folder, one path per
 * line with the newest first. LoadRecentBooks turns the lines into AtomicFile objects,
 * UpdateRecentBooksList moves a book to the top, RewriteRecentBooksList drops paths that no longer
 * exist, and RemoveRecentBook deletes one entry. Each method logs errors instead of throwing them.
 */
using System.Collections.Generic;
using System.IO;

using Core.Common;

namespace AtomicBiz.Recent_Books
{
    public class RecentBooksList
    {
        /// <summary>
        /// Returns only entries whose AtomicFile.Load succeeds. A missing file gives an empty list,
        /// and an exception returns whatever was added before it.
        /// </summary>
        public static List<AtomicFile> LoadRecentBooks()
        {
            var result = new List<AtomicFile>();
            try
            {
                var filename = $"{GeneralHelper.GetOsFolder(OsFolders.AppDataAs)}recentbooks.txt";
                if (File.Exists(filename))
                {
                    var lines = new List<string>();
                    GeneralHelper.LoadFile(lines, filename);
                    foreach (var line in lines)
                    {
                        var file = new AtomicFile();
                        if (file.Load(line))
                        {
                            result.Add(file);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, true);
            }
            return result;
        }

        /// <summary>
        /// Removes every case-insensitive match of currentBook and inserts it at the top, so lines
        /// B, A, C with currentBook a become a, B, C. The list length is not capped here.
        /// </summary>
        public static void UpdateRecentBooksList(string currentBook)
        {
            try
            {
                var filename = $"{GeneralHelper.GetOsFolder(OsFolders.AppDataAs)}recentbooks.txt";
                var lines = new List<string>();
                if (File.Exists(filename))
                {
                    GeneralHelper.LoadFile(lines, filename);
                    lines.RemoveAll(line => string.Equals(line, currentBook, System.StringComparison.OrdinalIgnoreCase));
                }
                lines.Insert(0, currentBook);
                GeneralHelper.WriteFile(lines, filename);
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, false);
            }
        }

        public static void RewriteRecentBooksList()
        {
            try
            {
                var filename = $"{GeneralHelper.GetOsFolder(OsFolders.AppDataAs)}recentbooks.txt";
                var lines = new List<string>();
                if (File.Exists(filename))
                {
                    GeneralHelper.LoadFile(lines, filename);
                    // Every line is checked against the disk, and the file is rewritten even when
                    // nothing was removed.
                    for (int i = lines.Count - 1; i >= 0; i--)
                    {
                        var line = lines[i];
                        if (!File.Exists(line))
                        {
                            lines.Remove(line);
                        }
                    }
                    GeneralHelper.WriteFile(lines, filename);
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, false);
            }
        }

        public static void RemoveRecentBook(AtomicFile book)
        {
            try
            {
                var filename = $"{GeneralHelper.GetOsFolder(OsFolders.AppDataAs)}recentbooks.txt";
                var lines = new List<string>();
                if (File.Exists(filename))
                {
                    GeneralHelper.LoadFile(lines, filename);
                    // Matches ScribblerFileName exactly, case included, and removes only the first
                    // occurrence; the file is rewritten only when a match is found.
                    var index = lines.IndexOf(book.ScribblerFileName);
                    if (index != -1)
                    {
                        lines.RemoveAt(index);
                        GeneralHelper.WriteFile(lines, filename);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, false);
            }
        }
    }
}
