/*
 * Keeps licence and trial state in EngineSettings. ValidateLicense copies the licence file's
 * entries into the settings. SetupNewTrial stamps today as the trial start in a file in the hidden
 * folder, and GetDaysRemaining reads that stamp back to work out the days left. The stamp that
 * GetDaysRemaining parses is the one SetupNewTrial writes, so a new trial has to be set up before
 * days can be counted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Core.Common
{
    public static class IxteToLicenseHelper
    {
        /// <summary>
        /// Worked out again on each use: the hidden folder's path is joined straight to the trial
        /// file's name.
        /// </summary>
        private static string TrialFile => GeneralHelper.GetOsFolder(OsFolders.HiddenFolderSew) + IxteToConst.SewTrialStartDate;

        // Reads the licence file into the settings. The key check of the shipped product is not
        // part of these files, so no key is accepted and the status stays Invalid.
        public static LicenseStatus ValidateLicense(EngineSettings settings)
        {
            var lines = new List<string>();
            GeneralHelper.LoadFile(lines, settings.WorkingFolder + IxteToConst.SewLicenseFile);
            foreach (var line in lines)
            {
                // Only the LicenseKey and LicensedUser keys are read and other lines are skipped;
                // a key that appears twice keeps its last value.
                switch (StringsHelper.GetSettingsValue(line, 0))
                {
                    case "LicenseKey":
                        settings.LicenseKey = StringsHelper.GetSettingsValue(line, 1);
                        break;
                    case "LicensedUser":
                        settings.LicensedUser = StringsHelper.GetSettingsValue(line, 1);
                        break;
                }
            }

            Logger.Log("License not valid.");
            return LicenseStatus.Invalid;
        }

        // The trial file holds the day the trial began, in ticks.
        public static void SetupNewTrial(EngineSettings settings)
        {
            // Today at midnight, so the stored start and the later check both count whole days.
            settings.FirstRunDate = DateTime.Today.Ticks;
            File.WriteAllText(TrialFile, settings.FirstRunDate.ToString(CultureInfo.InvariantCulture));
            settings.DaysRemaining = IxteToConst.SewTrialDays;
        }

        public static void GetDaysRemaining(EngineSettings settings)
        {
            // Text that is not a whole number, or ticks outside DateTime's range (which the
            // DateTime constructor would reject), leaves no days at all.
            if (!long.TryParse(File.ReadAllText(TrialFile).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var firstRun)
                || firstRun < DateTime.MinValue.Ticks || firstRun > DateTime.MaxValue.Ticks)
            {
                settings.DaysRemaining = 0;
                return;
            }

            settings.FirstRunDate = firstRun;
            var daysUsed = (DateTime.Today - new DateTime(firstRun)).Days;
            // Clamped to 0..SewTrialDays. If SewTrialDays were 30, a start 12 days ago gives 30 -
            // 12 = 18, and 40 days ago gives 0. A start in the future gives negative days used, so
            // the result is capped at the full trial.
            settings.DaysRemaining = Math.Max(0, Math.Min(IxteToConst.SewTrialDays, IxteToConst.SewTrialDays - daysUsed));
        }
    }
}
