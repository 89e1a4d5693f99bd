/*
 * Prepares the pro edition for an EngineSettings instance. It creates the pro and projects
 * folders, attaches a new ProSettings read from settings.dat in the pro folder, and copies a
 * sample logo from the executable folder when the logo was missing. Errors are logged.
 */
using System;
using System.IO;
using Core.Common.Settings;

namespace Core.Common.Helpers
{
    public static class SetupHelper
    {
        public static void SetupIxteToPro(EngineSettings settings)
        {
            try
            {
                var folder = GeneralHelper.GetOsFolder(OsFolders.MyDocsSewPro);
                // Checked before the folder is created, so a first run with no folder yet gets the
                // sample logo.
                var createBackgroundImage = !File.Exists(folder + IxteToConst.SewProLogoFile);
                Directory.CreateDirectory(folder);

                Directory.CreateDirectory(GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects));

                settings.IxteToProSettings = new ProSettings();
                settings.IxteToProSettings.ReadSettings($"{folder}{@"settings.dat"}");

                if (createBackgroundImage)
                {
                    var pHeaderFileName = $@"{GeneralHelper.GetOsFolder(OsFolders.MyDocsSewPro)}{@"logo.png"}";

                    var pfHeaderRes = settings.ExeFolder + @"sample-logo.png";
                    if (File.Exists(pfHeaderRes))
                    {
                        File.Copy(pfHeaderRes, pHeaderFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
    }
}
