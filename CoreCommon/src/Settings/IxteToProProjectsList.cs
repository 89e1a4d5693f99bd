/*
 * Keeps the list of pro projects, each a name and a folder, in projects.txt as alternating Name=
 * and Folder= lines. LoadProjects replaces the list from the file and sorts it by name,
 * SaveProjects sorts it and writes it back, and GetProject reloads before each lookup. Failures
 * are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Common.Helpers;

namespace Core.Common.Settings
{
    public class IxteToProProjectsList
    {
        public List<Project> Projects { get; set; }

        public IxteToProProjectsList()
        {
            Projects = new List<Project>();
        }

        /// <summary>
        /// Reloads from disk first, so when the file exists any unsaved edits to Projects are
        /// replaced; the name match is exact and case-sensitive, and null is returned when nothing
        /// matches.
        /// </summary>
        public Project GetProject(string name)
        {
            try
            {
                LoadProjects();
                return Projects.FirstOrDefault(p => p.Name.Equals(name));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }

            return null;
        }

        public void LoadProjects()
        {
            try
            {
                var fileName = $"{GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects)}{@"projects.txt"}";

                if (System.IO.File.Exists(fileName))
                {
                    var strings = new System.Collections.Generic.List<string>();
                    GeneralHelper.LoadFile(strings, fileName);
                    Projects.Clear();

                    for ( var i = 0; i < strings.Count - 1; i += 2)
                    {
                        var p = new Project();
                        var name = strings[i];
                        var folder = strings[i+1];
                        // Only the text after '=' is kept; the key names themselves are not
                        // checked.
                        var pName = StringsHelper.GetAfter(name, @"=");
                        var pFolder = StringsHelper.GetAfter(folder, @"=");
                        p.Name = pName;
                        p.Folder = pFolder;
                        Projects.Add(p);
                    }
                    Projects = Projects.OrderBy(p => p.Name).ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        public void SaveProjects()
        {
            try
            {
                var fileName = $"{GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects)}{@"projects.txt"}";
                var strings = new System.Collections.Generic.List<string>();
                Projects = Projects.OrderBy(p => p.Name).ToList();
                foreach (var project in Projects)
                {
                    strings.Add($"Name={project.Name}");
                    strings.Add($"Folder={project.Folder}");
                }

                GeneralHelper.WriteFile(strings, fileName);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }
    }
}
