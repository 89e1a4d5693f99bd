/*
 * Loads and saves application-wide and per-project settings, each stored in a file named
 * "settings.dat" with a "settings~bak" copy beside it. A save writes the file and then, if the
 * result is not empty, copies it over the backup. A load first restores an empty settings file
 * from the backup when one exists, then reads it. Load errors are logged and a settings object is
 * still returned; save errors are not caught.
 */
using System;
using System.IO;
using Atomic.Api.Stats;
using AtomicBiz;
using AtomicService.Interface;
using Core.Common;

namespace AtomicService.Implementation
{
    public class SettingsService : ISettingsService
    {
        public AppSettings LoadAppSettings()
        {
            var settings = new AppSettings();

            try
            {
                // No separator is added here, unlike the project path, so the folder string
                // supplies it.
                var fileName = string.Format("{0}{1}", GeneralHelper.GetOsFolder(OsFolders.AppDataAs), "settings.dat");

                var f = new FileInfo(fileName);

                // FileInfo.Length throws FileNotFoundException for a missing file, which the catch
                // turns into a log entry and the returned settings object.
                if (f.Length == 0)
                {
                    // Replace turns "…\settings.dat" into "…\settings~bak".
                    var bakCopy = fileName.Replace(".dat", "~bak");

                    if (File.Exists(bakCopy))
                    {
                        File.Copy(bakCopy, fileName, true);
                    }
                }

                settings.ReadSettingsFile(fileName);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Cannot read app settings file - {0}", ex.Message));
            }

            // If reading failed, this is the object as it stood when the exception was raised.
            return settings;
        }

        public void SaveAppSettings(AppSettings settings)
        {
            var fileName = string.Format("{0}{1}", GeneralHelper.GetOsFolder(OsFolders.AppDataAs), "settings.dat");

            settings.WriteSettingsFile(fileName);

            var f = new FileInfo(fileName);

            // Skipping the copy when the written file is empty keeps the last good backup for the
            // next load to restore.
            if (f.Length > 0)
            {
                var bakCopy = fileName.Replace(".dat", "~bak");

                File.Copy(fileName, bakCopy, true);
            }
        }

        public ProjectSettings LoadProjectSettings()
        {
            var settings = new ProjectSettings();

            try
            {
                // The project copy lives in the open book's DatabaseFolder, joined with a
                // backslash.
                var fileName = string.Format(@"{0}\{1}", Book.GetInstance().DatabaseFolder, "settings.dat");

                var f = new FileInfo(fileName);

                if (f.Length == 0)
                {
                    var bakCopy = fileName.Replace(".dat", "~bak");

                    if (File.Exists(bakCopy))
                    {
                        File.Copy(bakCopy, fileName, true);
                    }
                }

                settings.ReadSettingsFile(fileName);
            }
            catch (Exception ex)
            {
                Logger.Log(string.Format("Cannot read project settings file - {0}", ex.Message));
            }

            return settings;
        }

        public void SaveProjectSettings(ProjectSettings settings)
        {
            var fileName = string.Format(@"{0}\{1}", Book.GetInstance().DatabaseFolder, "settings.dat");

            settings.WriteSettingsFile(fileName);

            var f = new FileInfo(fileName);

            if (f.Length > 0)
            {
                var bakCopy = fileName.Replace(".dat", "~bak");

                File.Copy(fileName, bakCopy, true);
            }
        }
    }
}
