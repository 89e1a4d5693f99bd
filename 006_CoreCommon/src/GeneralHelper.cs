using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Core.Common
{
    public static class GeneralHelper
    {
        public static string GetOsFolder(OsFolders folder)
        {
            string path;
            switch (folder)
            {
                case OsFolders.MyDocs:
                    path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    break;
                case OsFolders.MyDocsAs:
                    path = Path.Combine(GetOsFolder(OsFolders.MyDocs), AtomicConst.NewAtomicName);
                    break;
                case OsFolders.MyDocsSew:
                    path = Path.Combine(GetOsFolder(OsFolders.MyDocs), IxteToConst.IxteToName);
                    break;
                case OsFolders.MyDocsSewPro:
                    path = Path.Combine(GetOsFolder(OsFolders.MyDocsSew), IxteToConst.IxteToPro);
                    break;
                case OsFolders.MyDocsSewProProjects:
                    path = Path.Combine(GetOsFolder(OsFolders.MyDocsSewPro), IxteToConst.IxteToProjects);
                    break;
                case OsFolders.MyPictures:
                    path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    break;
                case OsFolders.AppDataAs:
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AtomicConst.AtomicProductName);
                    break;
                case OsFolders.AppDataSew:
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), IxteToConst.SEWProductName);
                    break;
                case OsFolders.HiddenFolderAs:
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AtomicConst.HiddenFolderAs);
                    break;
                case OsFolders.HiddenMetaFolder:
                    path = Path.Combine(GetOsFolder(OsFolders.HiddenFolderAs), AtomicConst.DbFolder);
                    break;
                case OsFolders.HiddenFolderSew:
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), IxteToConst.HiddenFolderSew);
                    break;
                case OsFolders.Desktop:
                    path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(folder));
            }

            Directory.CreateDirectory(path);
            return path.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public static string GetExeFolder()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            return folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        public static void LoadFile(List<string> lines, string path)
        {
            if (File.Exists(path))
            {
                lines.AddRange(File.ReadAllLines(path));
            }
        }

        public static void WriteFile(List<string> lines, string path)
        {
            File.WriteAllLines(path, lines);
        }

        public static void CopyFolderContents(string source, string destination, bool overwrite)
        {
            if (!Directory.Exists(source))
            {
                return;
            }

            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(destination, file.Substring(source.Length).TrimStart('\\', '/'));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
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
                using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return (int)graphics.DpiX;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
                return 96;
            }
        }
    }
}
