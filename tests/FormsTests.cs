/*
 * Opens the engine's WinForms dialogs modally and plays a user's steps inside them. Drive arms a
 * watchdog, queues the steps with OnNextForm and calls ShowDialog; OnNextForm polls on a UI timer
 * for a newly visible form and runs the steps on it, so they run inside the dialog's own message
 * loop. A step that opens a nested dialog or message box queues its steps first, with OnNextForm
 * or Answer, and then clicks the button that opens it. The pending timers and the first error are
 * static state that Drive clears, disposes and rethrows once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core.Common;
using Core.Common.Settings;
using Core.Engine;
using Core.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace IxteTo.Tests
{
    // The checks engine's dialogs, driven as a user drives them (editors set, buttons
    // clicked, message boxes answered). The Pro dialogs are reached here only, behind the licence
    // check: the tests give the settings the state that a valid Pro licence would give.
    public class FormsTests
    {
        private static EngineSettings NewSettings(bool pro = false)
        {
            Config.AppplicationType = AppType.AtomicScribbler;
            var settings = new EngineSettings();
            if (pro)
            {
                settings.IsIxteToPro = true;
                settings.IxteToProSettings = new ProSettings();
            }
            return settings;
        }

        private static ProjectFiles LoadedFiles(EngineSettings settings)
        {
            var files = new ProjectFiles();
            files.Setup(settings);
            files.LoadFiles(true);
            return files;
        }

        // Runs the user's steps on the next form that shows (a dialog or a message box).
        private static void OnNextForm(Action<Form> user)
        {
            // Forms already open are noted, so that only a form appearing later counts as the next
            // one.
            var open = Application.OpenForms.Cast<Form>().ToList();
            // A WinForms timer ticks on the UI thread, so it fires while the modal loop of a
            // ShowDialog call is running.
            var timer = new Timer { Interval = 50 };
            Waiting.Add(timer);
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !open.Contains(f));
                if (form == null) return;
                // The timer is dropped at its first match, so one call serves one form.
                Waiting.Remove(timer);
                timer.Dispose();
                // A step that fails ends its form, so that no dialog is left waiting.
                try { user(form); }
                catch (Exception ex) { error = error ?? ex; form.Dispose(); }
            };
            timer.Start();
        }

        /// <summary>
        /// Timers not yet fired, kept so that Drive can dispose them before a later test runs.
        /// </summary>
        private static readonly List<Timer> Waiting = new List<Timer>();
        /// <summary>
        /// The first failure from a step or from the watchdog; Drive rethrows it.
        /// </summary>
        private static Exception error;

        // Shows the dialog and runs the user's steps in it.
        private static DialogResult Drive(Form form, Action<Form> user)
        {
            error = null;
            OnNextForm(user);
            // A dialog that no step answers is closed after a while, and the test fails.
            var watchdog = new Timer { Interval = 20000 };
            Waiting.Add(watchdog);
            watchdog.Tick += (s, e) =>
            {
                error = error ?? new TimeoutException("A dialog was left open.");
                Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList().ForEach(f => f.Close());
            };
            watchdog.Start();
            // Blocks until the dialog closes; the queued steps run during this call.
            var result = form.ShowDialog();
            // The remaining timers, the watchdog included, are disposed before the error is
            // rethrown on the test's thread.
            Waiting.ForEach(t => t.Dispose());
            Waiting.Clear();
            if (error != null) throw error;
            return result;
        }

        // An editor of the dialog, also one on a tab that the app type hides.
        private static T Find<T>(Form form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        // A button by its name, or a message box's button by its text.
        private static void Click(Form form, string button) =>
            Descendants(form).OfType<Button>().First(b => b.Name == button || b.Text == button).PerformClick();

        /// <summary>
        /// Walks the control tree depth first, so buttons inside panels and tabs are found too;
        /// Click takes the first match and throws if there is none.
        /// </summary>
        private static Control[] Descendants(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();

        /// <summary>
        /// Called before the click that opens the box, since that click does not return until the
        /// queued click answers the modal box.
        /// </summary>
        private static void Answer(string button) => OnNextForm(box => Click(box, button));

        [Fact]
        public void ExclusionListsEditedInExcludeDlgAreSavedToTheirFilesAndProjectFiles()
        {
            var settings = NewSettings();
            var files = LoadedFiles(settings);
            var dlg = new ExcludeDlg(files, settings, null);
            try
            {
                Assert.Equal(DialogResult.OK, Drive(dlg, f =>
                {
                    // The memo holds a blank line and a padded word; the saved file and list come
                    // back trimmed, without blanks and sorted.
                    Find<MemoEdit>(f, "memoRepeatedWords").Text = "zephyr\n\n  quill ";
                    Find<MemoEdit>(f, "memoStarters").Text = "Meanwhile";
                    Find<MemoEdit>(f, "memoProperNouns").Text = "ada lovelace";
                    // simpleButton2 ends the dialog with OK, as the assertion on the result
                    // expects.
                    Click(f, "simpleButton2");
                }));

                Assert.Equal(new[] { "quill", "zephyr" }, File.ReadAllLines(settings.WorkingFilesFolder + "ignoredwords.txt"));
                Assert.Equal(new[] { "quill", "zephyr" }, files.IgWords);
                Assert.Equal(new[] { "Meanwhile" }, File.ReadAllLines(settings.WorkingFilesFolder + "ignoredsentencestarters.txt"));
                Assert.Equal(new[] { "Meanwhile" }, files.IgSentenceStarts);
                // A proper noun changed: the host is told to set the lists' case again.
                Assert.True(dlg.CaseChange);
                Assert.Equal(new[] { "ada lovelace" }, File.ReadAllLines(settings.WorkingFilesFolder + "ignoredpropernouns.txt"));
            }
            finally
            {
                // GetFileForList gives each scan's file name, so the three edited files are
                // removed.
                foreach (var scan in new[] { IxteToScans.Words, IxteToScans.SentenceStarter, IxteToScans.ProperNouns })
                    File.Delete(settings.WorkingFilesFolder + files.GetFileForList(scan));
            }
        }

        [Fact]
        public void AddToExclusionListAddsAWordAndTakesAMonitoredWordOff()
        {
            var settings = NewSettings();
            var files = LoadedFiles(settings);
            var monitored = settings.WorkingFilesFolder + "monitoredwords.txt";
            try
            {
                files.SaveList(IxteToScans.Monitered, new[] { "quill", "zephyr" }.ToList());

                files.AddToExclusionList("zephyr", IxteToScans.Words, null);
                // Excluding from Monitered takes the word off the monitored list and its file,
                // while excluding from Words adds it to the ignored words.
                files.AddToExclusionList("zephyr", IxteToScans.Monitered, null);

                Assert.Contains("zephyr", File.ReadAllLines(settings.WorkingFilesFolder + "ignoredwords.txt"));
                Assert.Contains("zephyr", files.IgWords);
                Assert.Equal(new[] { "quill" }, File.ReadAllLines(monitored));
                Assert.Equal(new[] { "quill" }, files.MonitoredWords);
            }
            finally
            {
                File.Delete(monitored);
                File.Delete(settings.WorkingFilesFolder + "ignoredwords.txt");
            }
        }

        [Fact]
        public void ProProjectIsCreatedGivenListsRenamedAndDeletedInProjectsDlg()
        {
            var settings = NewSettings(pro: true);
            // A random suffix keeps the name clear of projects left by earlier runs.
            var name = "Sea " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Saved reads the projects list afresh, so it shows what the dialog has saved.
            Project Saved(string n) => new IxteToProProjectsList().GetProject(n);
            string folder = null, renamedFolder = null;
            bool made = false;
            string[] monitored = null, phrases = null;

            Drive(new IxteToProjectsDlg(settings), f =>
            {
                var combo = Find<ComboBoxEdit>(f, "comboBoxResults");
                combo.SelectedIndex = combo.Properties.Items.Count - 1;
                Find<TextEdit>(f, "textEdit1").Text = name;
                // The OK answer is queued before backButton is clicked, so a message box raised by
                // that click is answered; the click saves the new project.
                Answer("OK");
                Click(f, "backButton");
                folder = Saved(name).FolderPath;
                made = Directory.Exists(folder);

                // The lists dialog that simpleButton3 opens is handled by steps queued first; its
                // monitored words are saved sorted into the project's folder.
                OnNextForm(lists =>
                {
                    Find<MemoEdit>(lists, "memoMonitored").Text = "zephyr\nquill";
                    Click(lists, "simpleButton1");
                });
                Click(f, "simpleButton3");
                monitored = File.ReadAllLines(folder + "monitoredwords.txt");

                // The exclusions dialog from simpleButton4 saves its phrase into the same project
                // folder.
                OnNextForm(exclude =>
                {
                    Find<MemoEdit>(exclude, "memoRepeatedPhrases").Text = "the old mill";
                    Click(exclude, "simpleButton2");
                });
                Click(f, "simpleButton4");
                phrases = File.ReadAllLines(folder + "ignoredphrases.txt");

                // A changed name and a second backButton click rename the project.
                Find<TextEdit>(f, "textEdit1").Text = name + " Tales";
                Click(f, "backButton");
                renamedFolder = Saved(name + " Tales").FolderPath;

                // Yes is queued for the confirmation that simpleButton5 raises; the project and
                // its folder are then removed, and simpleButton2 closes the dialog.
                Answer("Yes");
                Click(f, "simpleButton5");
                Click(f, "simpleButton2");
            });

            // Values were captured inside the steps and are checked here, after the dialog has
            // closed.
            Assert.StartsWith(GeneralHelper.GetOsFolder(OsFolders.MyDocsSewProProjects), folder);
            Assert.True(made);
            Assert.Equal(new[] { "quill", "zephyr" }, monitored);
            Assert.Equal(new[] { "the old mill" }, phrases);
            // A rename keeps the project's folder.
            Assert.Equal(folder, renamedFolder);
            Assert.Null(Saved(name + " Tales"));
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void ListsDlgSavesTheGlobalMonitoredWordsOnOk()
        {
            var settings = NewSettings();
            var files = LoadedFiles(settings);
            try
            {
                Drive(new ListsDlg(files, null), f =>
                {
                    // The padded word comes back trimmed and the list sorted.
                    Find<MemoEdit>(f, "memoMonitored").Text = "zephyr\n quill";
                    Click(f, "simpleButton1");
                });

                Assert.Equal(new[] { "quill", "zephyr" }, File.ReadAllLines(settings.WorkingFilesFolder + "monitoredwords.txt"));
                Assert.Equal(new[] { "quill", "zephyr" }, files.MonitoredWords);
            }
            finally
            {
                File.Delete(settings.WorkingFilesFolder + "monitoredwords.txt");
            }
        }

        [Fact]
        public void OptionsDlgOkWritesEveryEditorIntoTheSettings()
        {
            var settings = NewSettings(pro: true);
            // Twelve check boxes for the lists, all cleared below, matching the twelve list flags
            // checked after the dialog.
            var lists = new[] { "checkEdit3", "checkEdit9", "checkEdit4", "checkEdit10", "checkEdit11", "checkEdit12", "checkEdit13", "checkEdit14", "checkEdit15", "checkEdit16", "checkEdit17", "checkEdit18" };

            Assert.Equal(DialogResult.OK, Drive(new OptionsDlg(settings), f =>
            {
                // The four combo texts go, in order, to PhraseStart, PhraseEnd, PhraseOcc and
                // WordOcc.
                Find<ComboBoxEdit>(f, "comboBoxEdit1").Text = "4";
                Find<ComboBoxEdit>(f, "comboBoxEdit2").Text = "7";
                Find<ComboBoxEdit>(f, "comboBoxEdit3").Text = "3";
                Find<ComboBoxEdit>(f, "comboBoxEdit4").Text = "3";
                foreach (var list in lists)
                    Find<CheckEdit>(f, list).Checked = false;
                Find<CheckEdit>(f, "checkEdit1").Checked = true;
                Find<CheckEdit>(f, "checkEdit2").Checked = true;
                Find<CheckEdit>(f, "checkEditUpdates").Checked = false;
                Find<CheckEdit>(f, "checkEditTrack").Checked = false;
                // Index 2 becomes the Pro setting ListUse, which is why these settings are built
                // with ProSettings.
                Find<RadioGroup>(f, "radioGroup1").SelectedIndex = 2;
                Click(f, "simpleButton1");
            }));

            Assert.Equal(new[] { 4, 7, 3, 3 }, new[] { settings.PhraseStart, settings.PhraseEnd, settings.PhraseOcc, settings.WordOcc });
            Assert.False(settings.PhraseList || settings.WordList || settings.AdverbsList || settings.MisusedList || settings.ClichesList ||
                         settings.RedundanciesList || settings.ProperNounsList || settings.AcronymsList || settings.ForeignWordsList ||
                         settings.ProfanityList || settings.TagsList || settings.StartersList);
            Assert.True(settings.ShowPhraseParagraphPosition && settings.ShowWordParagraphPosition);
            Assert.False(settings.CheckForUpdates || settings.TrackScene);
            Assert.Equal(2, settings.IxteToProSettings.ListUse);
        }
    }
}
