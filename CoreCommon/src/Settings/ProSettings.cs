/*
 * Holds the pro edition's report options and stores them in a key=value text file whose path the
 * caller supplies. The constructor fills in defaults, ReadSettings overlays any recognised keys
 * from the file, and SaveSettings writes every property back through StringsHelper.NewParam.
 * SetupHelper.SetupIxteToPro creates and reads an instance, and EngineSettings.SaveSettings saves
 * it. Flags survive a save and reload only if StringsHelper.BoolValue writes the same text as
 * SharedConsts.True, because reading compares against that constant exactly.
 */
using System;
using Core.Common.Helpers;

namespace Core.Common.Settings
{
    public class ProSettings
    {

        /// <summary>
        /// Report layout toggles; all default to true and are saved and read under their own
        /// property names.
        /// </summary>
        public bool ReportAddStartPage { get; set; }
        public bool ReportAddProjectTitle { get; set; }
        public bool ReportAddEditor { get; set; }
        public bool ReportAddDate { get; set; }
        public bool ReportAddLogo { get; set; }
        public bool ReportAddCountColumn { get; set; }
        public bool ReportAddNotesColumn { get; set; }

        /// <summary>
        /// ReportEditor and ReportLogoFile get no default, so they stay null until read from a file
        /// and are handed to NewParam as null when saved before that.
        /// </summary>
        public string ReportEditor { get; set; }
        public string ReportLogoFile { get; set; }
        public string ReportSaveFolder { get; set; }
        public string ReportFileName { get; set; }
        /// <summary>
        /// ReportType and ListUse default to 0; ReadSettings passes 11 as the StrToIntDef fallback
        /// for both.
        /// </summary>
        public int ReportType { get; set; }
        public int ListUse { get; set; }
        public bool OpenReportAfterCreation { get; set; }
        public string ActiveProject { get; set; }
        /// <summary>
        /// Each DefaultResults flag is true after construction and is read and saved under its own
        /// property name.
        /// </summary>
        public bool DefaultResultsWords { get; set; }
        public bool DefaultResultsPhrases { get; set; }
        public bool DefaultResultsAdverbs { get; set; }
        public bool DefaultResultsMonitored { get; set; }
        public bool DefaultResultsRedundancies { get; set; }
        public bool DefaultResultsMisused { get; set; }
        public bool DefaultResultsCliches { get; set; }
        public bool DefaultResultsTags { get; set; }
        public bool DefaultResultsProperNouns { get; set; }
        public bool DefaultResultsAcronyms { get; set; }
        public bool DefaultResultsPunctuation { get; set; }
        public bool DefaultResultsSenStart { get; set; }
        public bool DefaultResultsSenLength { get; set; }
        public bool DefaultResultsProf { get; set; }
        public bool DefaultResultsForeign { get; set; }

        /// <summary>
        /// Sets defaults only; nothing is read from disk here, so callers must call ReadSettings to
        /// load stored values.
        /// </summary>
        public ProSettings()
        {
            ReportAddStartPage = true;
            ReportAddProjectTitle = true;
            ReportAddEditor = true;
            ReportAddDate = true;
            ReportAddLogo = true;
            ReportAddCountColumn = true;
            ReportAddNotesColumn = true;
            // OpenReportAfterCreation also defaults to true, like the layout toggles above.
            OpenReportAfterCreation = true;

            // default report result settings
            DefaultResultsWords = true;
            DefaultResultsPhrases = true;
            DefaultResultsAdverbs = true;
            DefaultResultsMonitored = true;
            DefaultResultsRedundancies = true;
            DefaultResultsMisused = true;
            DefaultResultsCliches = true;
            DefaultResultsTags = true;
            DefaultResultsProperNouns = true;
            DefaultResultsAcronyms = true;
            DefaultResultsPunctuation = true;
            DefaultResultsSenStart = true;
            DefaultResultsSenLength = true;
            DefaultResultsProf = true;
            DefaultResultsForeign = true;


            ActiveProject = "No Active Project";
            // Resolved when the object is built, so a later change to the My Documents location is
            // not picked up until a new instance is made.
            ReportSaveFolder = GeneralHelper.GetOsFolder(OsFolders.MyDocs);
            ReportFileName = "IxteToReport";

            ReportType = 0;
            ListUse = 0;
        }

        /// <summary>
        /// Applies each line of the file whose first field matches a property name; lines with
        /// other keys are skipped, and properties not in the file keep their current values. The
        /// if/else chain stops at the first matching key, so each line sets at most one property.
        /// </summary>
        public void ReadSettings(string fileName)
        {
            try
            {
                // No file means the constructor defaults stand, as on first use.
                if (System.IO.File.Exists(fileName))
                {
                    var settings = new System.Collections.Generic.List<string>();
                    GeneralHelper.LoadFile(settings, fileName);

                    for (var i = 0; i < settings.Count; i += 1)
                    {
                        var s = settings[i];


                        // Field 0 of the line is the key and field 1 the value, as returned by
                        // StringsHelper.GetSettingsValue; the key comparison is case-sensitive.
                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportType")
                        {
                            // For ReportType=3 the result is 3; 11 is the fallback passed for text
                            // that is not a number.
                            ReportType = StringsHelper.StrToIntDef(StringsHelper.GetSettingsValue(s, 1), 11);
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ListUse")
                        {
                            ListUse = StringsHelper.StrToIntDef(StringsHelper.GetSettingsValue(s, 1), 11);
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ActiveProject")
                        {
                            // Taken as read, with no check that a project of that name exists in
                            // the project list.
                            ActiveProject = StringsHelper.GetSettingsValue(s, 1);
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportEditor")
                        {
                            ReportEditor= StringsHelper.GetSettingsValue(s, 1);
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportLogoFile")
                        {
                            ReportLogoFile= StringsHelper.GetSettingsValue(s, 1);
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportSaveFolder")
                        {
                            // A stored folder replaces the My Documents default, with no check
                            // that it exists.
                            ReportSaveFolder= StringsHelper.GetSettingsValue(s, 1);
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportFileName")
                        {
                            ReportFileName= StringsHelper.GetSettingsValue(s, 1);
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportAddStartPage")
                        {
                            // Exact match against SharedConsts.True, whose text is capitalised
                            // True; lowercase true reads as false here, unlike EngineSettings,
                            // which writes and reads lowercase.
                            ReportAddStartPage = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportAddProjectTitle")
                        {
                            ReportAddProjectTitle = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportAddEditor")
                        {
                            ReportAddEditor = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportAddDate")
                        {
                            ReportAddDate = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportAddLogo")
                        {
                            ReportAddLogo = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportAddCountColumn")
                        {
                            ReportAddCountColumn = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "ReportAddNotesColumn")
                        {
                            ReportAddNotesColumn = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "OpenReportAfterCreation")
                        {
                            OpenReportAfterCreation = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else


                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsWords")
                        {
                            // The DefaultResults keys follow the same rule: only the exact text of
                            // SharedConsts.True sets a flag, and anything else clears it.
                            DefaultResultsWords = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsPhrases")
                        {
                            DefaultResultsPhrases = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsAdverbs")
                        {
                            DefaultResultsAdverbs = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsMonitored")
                        {
                            DefaultResultsMonitored = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsRedundancies")
                        {
                            DefaultResultsRedundancies = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsMisused")
                        {
                            DefaultResultsMisused = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsCliches")
                        {
                            DefaultResultsCliches = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsTags")
                        {
                            DefaultResultsTags = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsProperNouns")
                        {
                            DefaultResultsProperNouns = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsAcronyms")
                        {
                            DefaultResultsAcronyms = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsPunctuation")
                        {
                            DefaultResultsPunctuation = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsSenStart")
                        {
                            DefaultResultsSenStart = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsSenLength")
                        {
                            DefaultResultsSenLength = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsProf")
                        {
                            DefaultResultsProf = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }
                        else

                        if (StringsHelper.GetSettingsValue(s, 0) == "DefaultResultsForeign")
                        {
                            // Last link in the chain; a line whose key matched nothing above
                            // passes through without effect.
                            DefaultResultsForeign = StringsHelper.GetSettingsValue(s, 1) == SharedConsts.True;
                        }



                    }
                }
            }
            catch (Exception ex)
            {
                // A failure partway leaves earlier lines applied and later ones unread, and is
                // only logged.
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Writes all properties as a single list, so the whole file is rewritten each time;
        /// ReportType and ListUse go out as decimal text and flags through StringsHelper.BoolValue.
        /// Any exception is logged and not passed on.
        /// </summary>
        public void SaveSettings(string fileName)
        {
            try
            {
                GeneralHelper.WriteFile(
                    new System.Collections.Generic.List<string>
                    {
                        StringsHelper.NewParam("ReportType", ReportType.ToString()),
                        StringsHelper.NewParam("ListUse", ListUse.ToString()),
                        StringsHelper.NewParam("ReportEditor", ReportEditor),
                        StringsHelper.NewParam("ReportLogoFile", ReportLogoFile),
                        StringsHelper.NewParam("ReportSaveFolder", ReportSaveFolder),
                        StringsHelper.NewParam("ReportFileName", ReportFileName),
                        StringsHelper.NewParam("ActiveProject", ActiveProject),
                        StringsHelper.NewParam("ReportAddStartPage", StringsHelper.BoolValue(ReportAddStartPage)),
                        StringsHelper.NewParam("ReportAddProjectTitle", StringsHelper.BoolValue(ReportAddProjectTitle)),
                        StringsHelper.NewParam("ReportAddEditor", StringsHelper.BoolValue(ReportAddEditor)),
                        StringsHelper.NewParam("ReportAddDate", StringsHelper.BoolValue(ReportAddDate)),
                        StringsHelper.NewParam("ReportAddLogo", StringsHelper.BoolValue(ReportAddLogo)),
                        StringsHelper.NewParam("ReportAddCountColumn", StringsHelper.BoolValue(ReportAddCountColumn)),
                        StringsHelper.NewParam("ReportAddNotesColumn", StringsHelper.BoolValue(ReportAddNotesColumn)),
                        StringsHelper.NewParam("OpenReportAfterCreation", StringsHelper.BoolValue(OpenReportAfterCreation)),
                        StringsHelper.NewParam("DefaultResultsWords", StringsHelper.BoolValue(DefaultResultsWords)),
                        StringsHelper.NewParam("DefaultResultsPhrases", StringsHelper.BoolValue(DefaultResultsPhrases)),
                        StringsHelper.NewParam("DefaultResultsAdverbs", StringsHelper.BoolValue(DefaultResultsAdverbs)),
                        StringsHelper.NewParam("DefaultResultsMonitored", StringsHelper.BoolValue(DefaultResultsMonitored)),
                        StringsHelper.NewParam("DefaultResultsRedundancies", StringsHelper.BoolValue(DefaultResultsRedundancies)),
                        StringsHelper.NewParam("DefaultResultsMisused", StringsHelper.BoolValue(DefaultResultsMisused)),
                        StringsHelper.NewParam("DefaultResultsCliches", StringsHelper.BoolValue(DefaultResultsCliches)),
                        StringsHelper.NewParam("DefaultResultsTags", StringsHelper.BoolValue(DefaultResultsTags)),
                        StringsHelper.NewParam("DefaultResultsProperNouns", StringsHelper.BoolValue(DefaultResultsProperNouns)),
                        StringsHelper.NewParam("DefaultResultsAcronyms", StringsHelper.BoolValue(DefaultResultsAcronyms)),
                        StringsHelper.NewParam("DefaultResultsPunctuation", StringsHelper.BoolValue(DefaultResultsPunctuation)),
                        StringsHelper.NewParam("DefaultResultsSenStart", StringsHelper.BoolValue(DefaultResultsSenStart)),
                        StringsHelper.NewParam("DefaultResultsSenLength", StringsHelper.BoolValue(DefaultResultsSenLength)),
                        StringsHelper.NewParam("DefaultResultsProf", StringsHelper.BoolValue(DefaultResultsProf)),
                        StringsHelper.NewParam("DefaultResultsForeign", StringsHelper.BoolValue(DefaultResultsForeign))

                    }
                    , fileName);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
    }

    
}
