/*
 * Drives the projects window the way a user would, calling its private handlers and reading its
 * private controls through reflection. The projects it lists are real files, written to temporary
 * folders and added to the recent books list. When the window starts the writer, the test finds
 * that process by scanning the command lines under /proc and then kills it. The tests share state
 * outside the process: the recent books file, the first-run signal file, PATH, and a lock held by
 * another process. That is why each test uses project titles of its own and finds its panels by
 * title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AtomicBiz;
using AtomicScribbler.Controls;
using AtomicScribbler.Forms;
using AtomicService.Implementation;
using Core.Common;
using Xunit;

namespace IxteTo.Tests
{
    // The project manager's window and its project panels, used as a user does.
    public class ProjectManagerTests
    {
        /// <summary>
        /// Runs once, before any member of the class is used, so the mapping is in place before a
        /// form or service is made.
        /// </summary>
        static ProjectManagerTests()
        {
            TestMapping.Ensure();
        }

        /// <summary>
        /// Reads a private instance field by its exact name. A misspelt name makes GetField return
        /// null, and the call then fails with a NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        // Runs the handler that the named control fires.
        private static void Fire(object owner, string handler, params object[] args) =>
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);

        /// <summary>
        /// Shows the form without running a message loop of its own. The caller owns the form and
        /// must close or dispose it. Code that waits for the form to react has to pump messages
        /// with Application.DoEvents.
        /// </summary>
        private static ProjectsForm Show()
        {
            var form = new ProjectsForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Lists the panels in the order the flow panel shows them, taking each one's bookName
        /// text. Any control that is not a BookPanel would make the Cast throw.
        /// </summary>
        private static List<string> Titles(ProjectsForm form) =>
            Field<FlowLayoutPanel>(form, "projectsPanel").Controls.Cast<BookPanel>().Select(p => Field<Control>(p, "bookName").Text).ToList();

        /// <summary>
        /// Returns null when no panel has the title, which the removal tests rely on. If two panels
        /// share the title it throws, which is why every test uses its own names.
        /// </summary>
        private static BookPanel Panel(ProjectsForm form, string title) =>
            Field<FlowLayoutPanel>(form, "projectsPanel").Controls.Cast<BookPanel>().SingleOrDefault(p => Field<Control>(p, "bookName").Text == title);

        // A project's atomic.scribbler, at the top of the recent list.
        private static AtomicFile NewListedProject(string name, string wordCount = "0")
        {
            // Each project gets a new empty temporary folder. The word count is kept as the string
            // written to the file, and the modified time is now, so the panel has a date to show.
            var file = new AtomicFile(name, ProjectTests.NewFolder()) { WordCount = wordCount, ModifiedDate = DateHelper.CurrentDateTimeUtc() };
            // The file is written before it joins the recent list, because loading that list drops
            // projects that no longer exist.
            file.Write();
            new BookService().UpdateRecentBooks(file.ScribblerFileName);
            return file;
        }

        // Finds the writer program started beside the manager with the project, and ends it. It is
        // looked for a few seconds, as a process started just now may not show its command line yet.
        private static bool WriterClosed(AtomicFile project)
        {
            // Makes up to 50 scans, 100 ms apart, so about five seconds in all. The sleep sits in
            // the loop's iterator, so it follows each full scan that found nothing.
            for (var tries = 0; tries < 50; tries++, System.Threading.Thread.Sleep(100))
            {
                // Not every entry under /proc is a process. Entries without a cmdline file, and
                // processes that end between the listing and the read, raise an IOException and
                // are skipped.
                foreach (var process in Directory.GetDirectories("/proc"))
                {
                    string[] args;
                    // cmdline separates the arguments with NUL bytes. Splitting on NUL makes
                    // Contains match whole arguments rather than substrings.
                    try { args = File.ReadAllText(process + "/cmdline").Split('\0'); }
                    catch (IOException) { continue; }
                    // A process matches only if its arguments hold both the writer's executable
                    // path and this project's .scribbler path.
                    if (args.Contains(GeneralHelper.GetExeFolder() + AtomicConst.ScribblerExe) && args.Contains(project.ScribblerFileName))
                    {
                        // The directory name is the process ID. Killing the process keeps the
                        // writer from outliving the test.
                        Process.GetProcessById(int.Parse(Path.GetFileName(process))).Kill();
                        return true;
                    }
                }
            }
            // Reached only if nothing matched in all 50 scans.
            return false;
        }

        [Fact]
        public void RecentProjectsAreListedWithTheLockOfOneOpenElsewhere()
        {
            NewListedProject("Listed Sea", "12345");
            var hill = NewListedProject("Locked Hill");
            var lockFile = Path.Combine(hill.Folder, LockFile.FileName);
            // The lock file must exist before the other process runs, because that script opens it
            // with 'r+', which does not create a file.
            File.WriteAllText(lockFile, string.Empty);
            using (var other = ProjectTests.OtherProcessLocks(lockFile))
            {
                // Reading "free" waits until the other process holds the lock, so the form is
                // shown only after the project is locked.
                Assert.Equal("free", other.StandardOutput.ReadLine());
                var form = Show();
                var titles = Titles(form);
                // Hill was listed after Sea, so it is more recent and must come before Sea.
                Assert.True(titles.IndexOf("Locked Hill") < titles.IndexOf("Listed Sea"));
                var sea = Panel(form, "Listed Sea");
                // The stored string "12345" is shown with a group separator.
                Assert.Equal("Word Count: 12,345", Field<Control>(sea, "wordCount").Text);
                Assert.NotEqual("Modified: ", Field<Control>(sea, "modifiedDate").Text);
                Assert.False(Field<Control>(sea, "lockIcon").Visible);
                var hillLock = Field<Control>(Panel(form, "Locked Hill"), "lockIcon");
                Assert.True(hillLock.Visible);

                // The other program lets go; within a second the icon goes.
                other.StandardInput.Close();
                // The fcntl lock ends with the process that holds it, so waiting for that process
                // to exit makes sure the lock is gone.
                other.WaitForExit();
                // Waits up to 30 × 100 ms, pumping messages so the form can notice the lock is
                // gone and hide the icon. The loop stops early once the icon is hidden.
                for (var i = 0; i < 30 && hillLock.Visible; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.False(hillLock.Visible);
                form.Close();
            }
        }

        [Fact]
        public void OpeningAProjectStartsTheWriterWithIt()
        {
            var sea = NewListedProject("Opened Sea");
            using (var form = Show())
            {
                // Calls the open handler as a click would, with no sender and empty event
                // arguments.
                Fire(Panel(form, "Opened Sea"), "bookOpen", null, EventArgs.Empty);
                // Passes only if a writer process was started with this project's file, and it
                // also kills that process.
                Assert.True(WriterClosed(sea));
            }
        }

        [Fact]
        public void GoToFolderShowsTheProjectFolder()
        {
            var sea = NewListedProject("Folder Sea");
            // A stand-in for xdg-open notes what it was asked to show.
            var bin = ProjectTests.NewFolder();
            // The script writes to a .part file and then renames it. The result file therefore
            // appears only once it is complete, and the wait below never reads half a line.
            var shown = Path.Combine(bin, "shown.txt");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), $"#!/bin/sh\necho \"$1\" > \"{shown}.part\"; mv \"{shown}.part\" \"{shown}\"\n");
            // Makes the script executable, so the shell can find it through PATH.
            Process.Start("chmod", $"+x \"{bin}/xdg-open\"").WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first in PATH makes this script win over any xdg-open installed
            // on the system.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var form = Show())
                    Fire(Panel(form, "Folder Sea"), "goToFolderClick", null, null);
                // Waits up to five seconds, because the script runs on its own after the form is
                // gone.
                for (var i = 0; i < 50 && !File.Exists(shown); i++)
                    Thread.Sleep(100);
                // Trim removes the newline that echo adds.
                Assert.Equal(sea.Folder, File.ReadAllText(shown).Trim());
            }
            finally
            {
                // PATH belongs to the whole process and other tests start processes, so it is put
                // back even when an assertion fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void RemovedProjectLeavesTheFormAndTheRecentList()
        {
            NewListedProject("Removed Sea");
            using (var form = Show())
            {
                Fire(Panel(form, "Removed Sea"), "removeFromListClick", null, null);
                Assert.Null(Panel(form, "Removed Sea"));
            }
            // A new form reads the recent list again, so this check shows that the removal was
            // saved.
            using (var form = Show())
                Assert.Null(Panel(form, "Removed Sea"));
        }

        [Fact]
        public void NewProjectIsMadeAndTheSampleProjectComesOnTheFirstRun()
        {
            // Deleting the first-opened signal file makes the window act as on a first run, which
            // puts the sample project at the top.
            File.Delete(GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + AtomicConst.FirstOpenedSignalFile);
            using (var form = Show())
            {
                Assert.Equal(AtomicConst.SampleProjectFolder, Titles(form).First());

                Field<Control>(form, "projectName").Text = "New Lake";
                var folder = ProjectTests.NewFolder();
                Field<Control>(form, "projectFolder").Text = folder;
                Field<Button>(form, "newButton").PerformClick();
                // An empty message means the new project was accepted.
                Assert.Equal("", Field<Control>(form, "messageLabel").Text);
                Assert.Equal("New Lake", Titles(form).First());
                // The project's folder is made inside the chosen folder and takes the project's
                // name.
                Assert.True(File.Exists(Path.Combine(folder, "New Lake", ".atomic", "atomic.meta")));
            }
            using (var form = Show())
                Assert.Equal("New Lake", Titles(form).First());
        }

        [Fact]
        public void ProjectOpenedByBrowsingIsListedOnceOpenedAndCanBeRemoved()
        {
            var sea = NewListedProject("Browsed Cove");
            using (var form = Show())
            {
                // Backslashes become slashes so the path works on Linux.
                Field<OpenFileDialog>(form, "openFileDialog").FileName = sea.ScribblerFileName.Replace('\\', '/');
                // Calls the dialog's FileOk handler directly, so no file dialog is shown.
                Fire(form, "openFileDialogFileOk", null, new CancelEventArgs());
                Assert.True(WriterClosed(sea));
                // The project was already in the recent list, and opening it again must not list
                // it twice.
                Assert.Equal(1, Titles(form).Count(t => t == "Browsed Cove"));
                Fire(Panel(form, "Browsed Cove"), "removeFromListClick", null, null);
            }
            using (var form = Show())
                Assert.Null(Panel(form, "Browsed Cove"));
        }

        [Fact]
        public void NewProjectIsRefusedInAMissingFolderOrInsideAProject()
        {
            var project = NewListedProject("Parent Reef").Folder;
            using (var form = Show())
            {
                // Two cases in turn: a folder that does not exist, and a project's own folder.
                foreach (var (folder, message) in new[]
                {
                    (Path.Combine(project, "none"), "The folder does not exist."),
                    (project, "The folder is inside a project. Choose a folder outside it."),
                })
                {
                    Field<Control>(form, "projectName").Text = "Refused Isle";
                    Field<Control>(form, "projectFolder").Text = folder;
                    Field<Button>(form, "newButton").PerformClick();
                    Assert.Equal(message, Field<Control>(form, "messageLabel").Text);
                }
                // Neither refused attempt may list the project or create its folder.
                Assert.DoesNotContain("Refused Isle", Titles(form));
                Assert.False(Directory.Exists(Path.Combine(project, "Refused Isle")));
            }
        }
    }
}
