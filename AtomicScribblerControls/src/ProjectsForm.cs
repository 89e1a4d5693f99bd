/*
 * The project manager's window: lists the recent projects as BookPanels, opens one in the writer
 * program beside this one, removes one from the recent list, makes a new project in a folder,
 * opens an existing one by browsing to its atomic.scribbler, and on the very first run sets up the
 * sample project.
 */
using AtomicBiz;
using AtomicScribbler.Controls;
using AtomicService.Implementation;
using AtomicService.Interface;
using Core.Common;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace AtomicScribbler.Forms
{
    public partial class ProjectsForm : DevExpress.XtraEditors.XtraForm
    {
        IBookService _bookService = new BookService();

        public ProjectsForm()
        {
            InitializeComponent();
        }

        void ProjectsForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (_bookService.IsFirstTimeAppOpened())
                    _bookService.SetUpSampleBook();
                ListProjects();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        /// <summary>
        /// Show each recent project as a panel, in alternating colors.
        /// </summary>
        void ListProjects()
        {
            projectsPanel.Controls.Clear();
            foreach (var file in _bookService.GetRecentBooks())
            {
                var panel = new BookPanel(_bookService);
                panel.Init(file, projectsPanel.Controls.Count % 2 == 0 ? Color.WhiteSmoke : Color.White, this);
                projectsPanel.Controls.Add(panel);
            }
        }
        /// <summary>
        /// Start the writer program with the project.
        /// </summary>
        public void OpenProject(AtomicFile file)
        {
            Process.Start(GeneralHelper.GetExeFolder() + AtomicConst.ScribblerExe, $"\"{file.ScribblerFileName}\"");
        }

        public void RemoveFromRecentList(AtomicFile file, BookPanel panel)
        {
            _bookService.RemoveBookFromRecent(file);
            projectsPanel.Controls.Remove(panel);
        }

        void browseFolderClick(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                projectFolder.Text = folderBrowserDialog.SelectedPath;
        }

        void newProjectClick(object sender, EventArgs e)
        {
            try
            {
                if (_bookService.CanCreateBook(projectFolder.Text, out string message))
                {
                    _bookService.CreateBook(projectFolder.Text, projectName.Text);
                    ListProjects();
                }
                messageLabel.Text = message;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }

        void openProjectClick(object sender, EventArgs e)
        {
            openFileDialog.ShowDialog(this);
        }
        /// <summary>
        /// The chosen atomic.scribbler joins the recent list and is opened.
        /// </summary>
        void openFileDialogFileOk(object sender, CancelEventArgs e)
        {
            try
            {
                var file = new AtomicFile();
                if (file.Load(openFileDialog.FileName))
                {
                    // Listed as the other entries are written, so that it can be removed again.
                    _bookService.UpdateRecentBooks(file.ScribblerFileName);
                    ListProjects();
                    OpenProject(file);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
    }
}
