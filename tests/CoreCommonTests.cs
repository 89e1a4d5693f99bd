/*
 * Round-trips the common settings layer through real files in the user's OS folders: engine
 * settings per app type, the trial start file and its day count, the licence file, the Pro set-up
 * and the Pro projects list. Config.AppplicationType is shared static state that picks the folder
 * and file the settings use, so tests set it before building any EngineSettings.
 */
using System;
using System.Globalization;
using System.IO;
using Core.Common;
using Core.Common.Helpers;
using Core.Common.Settings;
using Xunit;

namespace IxteTo.Tests
{
    public class CoreCommonTests
    {
        /// <summary>
        /// The folder is joined to the file name with no separator, so the folder from GetOsFolder
        /// is taken to end in one; the project path check further down relies on the same.
        /// </summary>
        private static string TrialFile => GeneralHelper.GetOsFolder(OsFolders.HiddenFolderSew) + IxteToConst.SewTrialStartDate;
        private static string LicenseFile => GeneralHelper.GetOsFolder(OsFolders.HiddenFolderSew) + IxteToConst.SewLicenseFile;

        [Theory]
        [InlineData(AppType.Word, OsFolders.HiddenFolderSew, IxteToConst.SewSettingsFile)]
        [InlineData(AppType.AtomicScribbler, OsFolders.HiddenFolderAs, IxteToConst.SeAtomicSettingsFile)]
        public void EngineSettingsAreSavedAndReadBackPerAppType(AppType appType, OsFolders folder, string fileName)
        {
            // Each InlineData row pairs an app type with the folder and file its settings are
            // expected to be written to.
            Config.AppplicationType = appType;
            var path = GeneralHelper.GetOsFolder(folder) + fileName;
            File.Delete(path);

            var settings = new EngineSettings { PhraseStart = 4, WordOcc = 7, Scope = "Selection", WordList = false, CheckForUpdates = false, LastUpdatedDate = "01/02/2020" };
            settings.SaveSettings();
            Assert.True(File.Exists(path));

            var read = new EngineSettings();
            read.ReadSettings();
            // Settings tells whether a file was found and read: true here, and false below once
            // the file is deleted.
            Assert.True(read.Settings);
            Assert.Equal(4, read.PhraseStart);
            Assert.Equal(7, read.WordOcc);
            Assert.Equal("Selection", read.Scope);
            Assert.False(read.WordList);
            // AdverbsList was not set before saving yet reads back true, so an untouched field
            // keeps its starting value through the round trip.
            Assert.True(read.AdverbsList);
            Assert.False(read.CheckForUpdates);
            // Only the Word add-in keeps the last update check, and then an old one makes a check due.
            Assert.Equal(appType == AppType.Word, read.CheckForUpdatesNow);

            File.Delete(path);
            var missing = new EngineSettings();
            missing.ReadSettings();
            Assert.False(missing.Settings);
        }

        [Fact]
        public void TrialIsStartedCountedDownAndRunsOut()
        {
            Config.AppplicationType = AppType.Word;
            File.Delete(LicenseFile);
            File.Delete(TrialFile);

            // Building EngineSettings with no trial file starts the trial: the constructor writes
            // the start file, so the first count is the full SewTrialDays.
            var first = new EngineSettings();
            Assert.True(File.Exists(TrialFile));
            Assert.Equal(IxteToConst.SewTrialDays, first.DaysRemaining);
            Assert.Equal(LicenseStatus.Invalid, first.LicenseStatus);

            // The trial file holds the start day as invariant-culture ticks; moving it three days
            // back gives SewTrialDays - 3. A new EngineSettings is built for each reading.
            File.WriteAllText(TrialFile, DateTime.Today.AddDays(-3).Ticks.ToString(CultureInfo.InvariantCulture));
            Assert.Equal(IxteToConst.SewTrialDays - 3, new EngineSettings().DaysRemaining);

            File.WriteAllText(TrialFile, DateTime.Today.AddDays(-30).Ticks.ToString(CultureInfo.InvariantCulture));
            Assert.Equal(0, new EngineSettings().DaysRemaining);

            // Neither a trial file dated ahead nor an unreadable one gives more days.
            File.WriteAllText(TrialFile, DateTime.Today.AddDays(100).Ticks.ToString(CultureInfo.InvariantCulture));
            Assert.Equal(IxteToConst.SewTrialDays, new EngineSettings().DaysRemaining);
            File.WriteAllText(TrialFile, "not a date");
            Assert.Equal(0, new EngineSettings().DaysRemaining);
            File.Delete(TrialFile);
        }

        [Fact]
        public void LicenceFileIsReadButNoKeyPasses()
        {
            Config.AppplicationType = AppType.Word;
            // The licence file is key=value lines; both values are read back as written, yet
            // reading them does not make the key valid.
            File.WriteAllLines(LicenseFile, new[] { "LicenseKey=ABCD-1234", "LicensedUser=A Writer" });
            try
            {
                var settings = new EngineSettings();
                Assert.Equal("ABCD-1234", settings.LicenseKey);
                Assert.Equal("A Writer", settings.LicensedUser);
                Assert.Equal(LicenseStatus.Invalid, settings.LicenseStatus);
                Assert.False(settings.IsIxteToPro);
            }
            finally
            {
                File.Delete(LicenseFile);
            }
        }

        [Fact]
        public void ProSetUpMakesItsFoldersCopiesTheLogoAndKeepsProSettings()
        {
            Config.AppplicationType = AppType.Word;
            var proFolder = GeneralHelper.GetOsFolder(OsFolders.MyDocsSewPro);
            // The Pro folder is removed with its contents, so the set-up below has to create the
            // projects folder and copy the logo itself.
            Directory.Delete(proFolder, true);

            // Pro settings come only with a valid licence: the test starts behind that check.
            var settings = new EngineSettings();
            SetupHelper.SetupIxteToPro(settings);
            Assert.True(Directory.Exists(GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects)));
            Assert.True(File.Exists(proFolder + IxteToConst.SewProLogoFile));
            Assert.NotNull(settings.IxteToProSettings);

            // IsIxteToPro is set by hand so that the save includes the Pro values, which land in
            // the Pro folder's settings file.
            settings.IsIxteToPro = true;
            settings.IxteToProSettings.ReportType = 2;
            settings.IxteToProSettings.ListUse = 1;
            settings.IxteToProSettings.ReportEditor = "An Editor";
            settings.IxteToProSettings.ActiveProject = "Novel";
            settings.IxteToProSettings.ReportAddLogo = false;
            settings.IxteToProSettings.DefaultResultsForeign = false;
            settings.SaveSettings();
            Assert.True(File.Exists(proFolder + IxteToConst.SewSettingsFile));

            // A second set-up on fresh settings reads that file back; ReportAddDate was never set
            // and comes back true.
            var again = new EngineSettings();
            SetupHelper.SetupIxteToPro(again);
            var pro = again.IxteToProSettings;
            Assert.Equal(2, pro.ReportType);
            Assert.Equal(1, pro.ListUse);
            Assert.Equal("An Editor", pro.ReportEditor);
            Assert.Equal("Novel", pro.ActiveProject);
            Assert.False(pro.ReportAddLogo);
            Assert.False(pro.DefaultResultsForeign);
            Assert.True(pro.ReportAddDate);
        }

        [Fact]
        public void ProProjectsListIsSavedLoadedAndFoundByName()
        {
            var list = new IxteToProProjectsList();
            list.Projects.Add(new Project { Name = "Sequel", Folder = "sequel" });
            list.Projects.Add(new Project { Name = "First Novel", Folder = "first-novel" });
            list.SaveProjects();

            var loaded = new IxteToProProjectsList();
            loaded.LoadProjects();
            loaded.GetProject("Sequel");
            // Added as Sequel then First Novel, the projects come back in name order rather than
            // in the order they were added.
            Assert.Equal(new[] { "First Novel", "Sequel" }, loaded.Projects.ConvertAll(p => p.Name));

            // A fresh list with no LoadProjects call still finds the project, so GetProject reads
            // the saved list itself; FolderPath appends the project's folder and a backslash to
            // the projects folder.
            var found = new IxteToProProjectsList().GetProject("Sequel");
            Assert.Equal("sequel", found.Folder);
            Assert.Equal(GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects) + @"sequel\", found.FolderPath);
            Assert.Null(new IxteToProProjectsList().GetProject("Missing"));
        }
    }
}
