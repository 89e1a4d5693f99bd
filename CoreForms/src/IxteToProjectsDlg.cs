/*
 * Lets the user pick, create, rename and delete projects, and open the word-list editors for one.
 * The combo box lists the project names in the same order as ProjectsList.Projects and ends with
 * the fixed "Create New Project" item, so a combo index below the last one is also an index into
 * the project list. Every change to the list re-sorts it by name, rebuilds the combo, reselects
 * the project through IndexOf and then saves. On close, SingleProject is filled only when the
 * dialog opened with no projects and closes with exactly one.
 */
using Core.Common;
using Core.Common.Settings;
using Core.Engine;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace Core.Forms
{
    public partial class IxteToProjectsDlg : XtraForm
    {
        /// <summary>
        /// Number of projects loaded when the dialog opened; FormClosingEv uses it to detect the
        /// first project created.
        /// </summary>
        private int ProjectCountAtStart = 0;

        private IxteToProProjectsList ProjectsList { get; set; }

        private EngineSettings Settings { get; set; }

		/// <summary>
		/// Stays null unless FormClosingEv finds exactly one project after starting from none.
		/// </summary>
		public Project SingleProject { get; set;}

		public IxteToProjectsDlg(EngineSettings settings)
        {
            InitializeComponent();
			Settings = settings;
        }

        #region Event Handlers
        private void dialogLoad(System.Object sender, System.EventArgs e)
        {
            try
            {
                ProjectsList = new IxteToProProjectsList();
                ProjectsList.LoadProjects();
                ProjectCountAtStart = ProjectsList.Projects.Count;
                // The combo must be rebuilt before SelectedIndex is set, because the index is
                // taken from the project list.
                PopulateProjectsCombo();
                var project = ProjectsList.Projects.FirstOrDefault(p => p.Name.Equals(Settings.IxteToProSettings.ActiveProject));
                if (project != null)
                {
                    comboBoxResults.SelectedIndex = ProjectsList.Projects.IndexOf(project);
                }
                else
                {
                    // With no projects, index 0 is the "Create New Project" item.
                    comboBoxResults.SelectedIndex = 0;
                }

                // Called directly as well, so the text box and buttons are set even if the
                // assignment above raised no change event.
                SelectedProjectChanged();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void PopulateProjectsCombo()
        {
            try
            {
                // Removes every item except the last, the fixed "Create New Project" entry from
                // the designer.
                while (comboBoxResults.Properties.Items.Count > 1)
                {
                    comboBoxResults.Properties.Items.RemoveAt(0);
                }

                // Walks backwards and inserts each name at index 0, so names end up in list order
                // ahead of the create item. For example, with [A, B], B is inserted first and then
                // A, giving A, B, Create.
                for (int i = ProjectsList.Projects.Count - 1; i >= 0; i--)
                {
                    var p = ProjectsList.Projects[i];

                    comboBoxResults.Properties.Items.Insert(0, p.Name);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void EnableActionButtons(bool enable)
        {
            try
            {
                simpleButton3.Enabled = enable;
                simpleButton4.Enabled = enable;
                simpleButton5.Enabled = enable;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void SelectedProjectChanged()
        {
            try
            {
                // The last item is the create entry. It gets a placeholder name, and the buttons
                // that need an existing project are disabled.
                if (comboBoxResults.SelectedIndex == comboBoxResults.Properties.Items.Count - 1)
                {
                    textEdit1.Text = "New project name…";
                    ActiveControl = textEdit1;
                    textEdit1.SelectAll();
                    EnableActionButtons(false);
                    return;
                }

                // Any other index maps directly to a project because the combo mirrors the list
                // order.
                textEdit1.Text = ProjectsList.Projects[comboBoxResults.SelectedIndex].Name;
                EnableActionButtons(true);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void ProjectChanged(System.Object sender, System.EventArgs e)
        {
            SelectedProjectChanged();
        }

        private void UpdateProjectNameClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The same button both creates and renames, depending on whether the create item
                // is selected.
                string name = textEdit1.Text.Trim();
                if (name.Length == 0)
                {
                    XtraMessageBox.Show("The project needs a name.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (comboBoxResults.SelectedIndex == comboBoxResults.Properties.Items.Count - 1)
                {
                    // The check uses string.Equals, which is ordinal and case-sensitive, so
                    // "Draft" and "draft" can both exist.
                    if (ProjectsList.Projects.Any(p => p.Name.Equals(name)))
                    {
                        XtraMessageBox.Show("A project with this name already exists.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Ensure valid folder, truncate if necessary
                    string safeFolderName = name;
                    if (GeneralHelper.IsInvalidFolder(safeFolderName))
                        safeFolderName = GeneralHelper.MakeValidFolder(safeFolderName);
                    // The folder name is capped at 50 characters, and if sanitising leaves
                    // nothing, a fixed default name is used.
                    safeFolderName = StringsHelper.Truncate(safeFolderName, 50);
                    if (String.IsNullOrEmpty(safeFolderName))
                        safeFolderName = "IxteTo Project";


                    // Ensure unique folder name
                    string folderName = GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects) + safeFolderName + "\\";
                    // If the folder already exists among the Pro projects, GetNextFolderName supplies
                    // another name there, so an existing folder is never reused.
                    if (Directory.Exists(folderName))
                        folderName = GeneralHelper.GetNextFolderName(GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects), safeFolderName) + "\\";

                    // Create folder on the disk
                    DirectoryInfo dirInfo = Directory.CreateDirectory(folderName);
                    folderName = dirInfo.FullName;


                    // This assumes folderName ends with a separator. For "…\Projects\My Book\",
                    // GetDirectoryName only drops the trailing separator and GetFileName returns
                    // "My Book", the leaf name stored in Folder.
                    var newProject = new Project { Name = name, Folder = Path.GetFileName(Path.GetDirectoryName(folderName)) };

                    ProjectsList.Projects.Add(newProject);

                    // The list is sorted by name and the combo rebuilt, then IndexOf finds where
                    // the new project landed so the combo keeps matching the list.
                    ProjectsList.Projects = ProjectsList.Projects.OrderBy(p => p.Name).ToList();

                    PopulateProjectsCombo();

                    comboBoxResults.SelectedIndex = ProjectsList.Projects.IndexOf(newProject);

                    // The list is saved only after the folder exists on disk and the combo is
                    // refreshed.
                    ProjectsList.SaveProjects();

                    XtraMessageBox.Show("Project created.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                var project = ProjectsList.Projects[comboBoxResults.SelectedIndex];
                // An unchanged name does nothing. A rename changes only Name, so Folder and the
                // files on disk stay where they are.
                if (project.Name != name)
                {
                    if (ProjectsList.Projects.Any(p => p.Name.Equals(name)))
                    {
                        XtraMessageBox.Show("A project with this name already exists.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The active-project setting is updated while the project still has its old name, so it
                    // keeps pointing at the renamed project.
                    if (Settings.IxteToProSettings.ActiveProject.Equals(project.Name))
                        Settings.IxteToProSettings.ActiveProject = name;

                    project.Name = name;
                    // The rename can change the sort position, so the list is re-sorted and the
                    // combo rebuilt as when creating.
                    ProjectsList.Projects = ProjectsList.Projects.OrderBy(p => p.Name).ToList();
                    PopulateProjectsCombo();

                    comboBoxResults.SelectedIndex = ProjectsList.Projects.IndexOf(project);

                    ProjectsList.SaveProjects();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void deleteClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Only Yes proceeds; No and Cancel leave everything unchanged.
                if (XtraMessageBox.Show(this, "Are you sure you want to delete this project and all of its settings?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    var project = ProjectsList.Projects[comboBoxResults.SelectedIndex];
                    if (Directory.Exists(project.FolderPath))
                    {
                        Logger.Log($"Deleting project: {project.Name}");
                        // The files directly inside the folder are deleted one by one and each
                        // logged, then the folder with whatever is left in it.
                        foreach (var path in Directory.GetFiles(project.FolderPath))
                        {
                            File.Delete(path);
                            Logger.Log($"Deleting file: {path}");
                        }
                        Directory.Delete(project.FolderPath, true);
                        Logger.Log($"Deleting folder: {project.FolderPath}");

                        // The project leaves the list and is saved only after its folder is gone.
                        // If deletion throws, the catch below keeps the entry.
                        ProjectsList.Projects.Remove(project);
                        ProjectsList.SaveProjects();
                        PopulateProjectsCombo();
                        // Index 0 is the first remaining project, or the create item if none are
                        // left.
                        comboBoxResults.SelectedIndex = 0;
                        if (Settings.IxteToProSettings.ActiveProject.Equals(project.Name))
                            Settings.IxteToProSettings.ActiveProject = "No Active Project";
                    }
                    else
                    {
                        XtraMessageBox.Show("Could not find project folder to delete.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Logger.Log($"Project folder not found for project {project.Name}, folder {project.Folder}, path {project.FolderPath}");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void exclusionDlgClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Each opening builds a fresh ProjectFiles from the current settings. The button
                // is disabled on the create item, so the index always names a project.
                var pFiles = new ProjectFiles();
                pFiles.Setup(Settings);
                var project = ProjectsList.Projects[comboBoxResults.SelectedIndex];
                var f = new ExcludeDlg(pFiles, Settings, project);
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void monitoredDlgClick(object sender, EventArgs e)
        {
            try
            {
                var pFiles = new ProjectFiles();
                pFiles.Setup(Settings);
                var project = ProjectsList.Projects[comboBoxResults.SelectedIndex];
                // Same preparation as the exclusion editor, but ListsDlg receives no settings
                // object.
                var f = new ListsDlg(pFiles, project);
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        private void FormClosingEv(object sender, FormClosingEventArgs e)
        {
            try
            {
                // For example, starting with 0 projects and creating one sets SingleProject to it.
                // Creating two, or starting with any projects, leaves it null.
                if (ProjectsList.Projects.Count == 1 && ProjectCountAtStart == 0)
                    SingleProject = ProjectsList.Projects[0];
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        #endregion
    }
}
