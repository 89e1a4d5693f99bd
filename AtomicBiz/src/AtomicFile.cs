/*
 * Holds a project's metadata (name, version, word count, created and modified timestamps) and
 * round-trips it through a Name=value text file called atomic.scribbler in the project folder.
 * Load reads the lines, matches each against the five known keys and then sets Folder from the
 * file's directory, so a later Write saves back to that same folder. Both methods log exceptions
 * instead of throwing.
 */
using System;

using Core.Common;
using System.Collections.Generic;
using System.IO;

namespace AtomicBiz
{
    public class AtomicFile 
    {
        public string Name { get; set; }

        public string Folder { get; set; }

        public string Version { get; set; }

        public long ModifiedDate { get; set; }

        public long CreatedDate { get; set; }

        public string WordCount { get; set; }

        public string DbFileName
        {
            get { return string.Format("{0}\\{1}\\{2}", Folder, ".atomic", "atomic.meta"); }
        }

        public string ScribblerFileName
        {
            get { return string.Format("{0}\\{1}", Folder, "atomic.scribbler"); }
        }

        public bool Exists
        {
            get
            {
                // Checks the same path that ScribblerFileName returns and Write writes to.
                return File.Exists(string.Format("{0}\\{1}", Folder, "atomic.scribbler"));
            }
        }

        public AtomicFile(string name, string folder)
        {
            Name = name;
            Folder = folder;
            // Only this constructor stamps CreatedDate, while the parameterless one leaves it at 0
            // until Load fills it.
            CreatedDate = DateHelper.CurrentDateTimeUtc();
        }

        public AtomicFile()
        {
            
        }

        /// <summary>
        /// Returns true only when the file exists and every line has been processed; a missing file
        /// or any exception gives false. Lines with other keys are ignored, and a repeated key
        /// overwrites the earlier value.
        /// </summary>
        public bool Load(string file)
        {
            try
            {
                if (System.IO.File.Exists(file))
                {
                    var fileLines = new List<string>();

                    GeneralHelper.LoadFile(fileLines, file);

                    foreach (var line in fileLines)
                    {
                        if (StringsHelper.GetSettingsValue(line, 0) == "Name")
                        {
                            Name = StringsHelper.GetSettingsValue(line, 1);
                        }
                        else if (StringsHelper.GetSettingsValue(line, 0) == "Version")
                        {
                            Version = StringsHelper.GetSettingsValue(line, 1);
                        }
                        else if (StringsHelper.GetSettingsValue(line, 0) == "WordCount")
                        {
                            WordCount = StringsHelper.GetSettingsValue(line, 1);
                        }
                        else if (StringsHelper.GetSettingsValue(line, 0) == "ModifiedDate")
                        {
                            // A value that isn't a valid number becomes 0 through the StrToLongDef
                            // default rather than failing the load.
                            ModifiedDate = StringsHelper.StrToLongDef(StringsHelper.GetSettingsValue(line, 1),0);
                            var dt = DateHelper.ConvertLongDateToDateTime(ModifiedDate);
                        }
                        else if (StringsHelper.GetSettingsValue(line, 0) == "CreatedDate")
                        {
                            CreatedDate = StringsHelper.StrToLongDef(StringsHelper.GetSettingsValue(line, 1), 0);
                            var dt = DateHelper.ConvertLongDateToDateTime(CreatedDate);
                        }
                    }

                    Folder = Path.GetDirectoryName(file);

                    return true;
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception);     
            }
            return false;
        }

        public void Write()
        {
            try
            {
                var fileLines = new List<string>();
                fileLines.Add(string.Format("Name={0}", Name));
                // Writes the current AtomicVersionNumber, not the Version property, so loading an
                // older file and writing it again stores the current version.
                fileLines.Add(string.Format("Version={0}", AtomicConst.AtomicVersionNumber));
                fileLines.Add(string.Format("WordCount={0}",WordCount));
                fileLines.Add(string.Format("ModifiedDate={0}", ModifiedDate));
                fileLines.Add(string.Format("CreatedDate={0}", CreatedDate));

                var file = string.Format("{0}\\{1}", Folder, "atomic.scribbler");

                GeneralHelper.WriteFile(fileLines, file);
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, so callers can't tell from Write
                // whether the save succeeded.
                Logger.LogException(exception,true);          
            }
        }
    }
}
