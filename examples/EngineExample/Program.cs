// The checks engine's example: it does the host's part. It runs every check on the .txt or .rtf
// file named on the command line and prints what each found. With --word the text is read as the
// word processor's paragraphs, under that app type's trial and licence check. With --options the
// options dialog (saved on OK) and then the exclusion lists dialog open before the checks run.
using System;
using System.IO;
using System.Linq;
using Core.Common;
using Core.Engine;
using Core.Engine.Helpers;
using Core.Forms;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using System.Windows.Forms;

namespace EngineExample
{
    public static class Program
    {
        /// <summary>
        /// Returns 2 when no file is named, 1 when the word-processor run is refused by the licence
        /// check, and 0 after a full report; only args[0] is read as the file, and the two switches
        /// may stand anywhere after it.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: EngineExample.exe <file.txt|file.rtf> [--word] [--options]");
                return 2;
            }

            var word = args.Contains("--word");
            // The app type is set ahead of every other step, so the settings, lists and scans
            // below all run under the chosen one.
            Config.AppplicationType = word ? AppType.Word : AppType.AtomicScribbler;
            var settings = new EngineSettings();
            settings.ReadSettings();
            if (word)
            {
                // The run stops only when both tests fail: an invalid licence with 3 trial days
                // left still goes on, as does a valid licence with 0 days.
                if (settings.LicenseStatus == LicenseStatus.Invalid && settings.DaysRemaining <= 0)
                {
                    Console.WriteLine("The trial has run out and no valid licence was found.");
                    return 1;
                }
                Console.WriteLine($"Licence: {settings.LicenseStatus}, trial days remaining: {settings.DaysRemaining}");
            }
            // settings.Settings tells whether ReadSettings found stored values; when it is false
            // the figures printed are the defaults.
            Console.WriteLine($"Settings ({(settings.Settings ? "read" : "defaults")}): phrases of {settings.PhraseStart} to {settings.PhraseEnd} words seen {settings.PhraseOcc}+ times, words seen {settings.WordOcc}+ times");

            var projectFiles = new ProjectFiles();
            projectFiles.Setup(settings);
            // Passing true asks for the built-in lists; the result only picks the message below.
            var builtIn = projectFiles.LoadFiles(true);
            Console.WriteLine($"Built-in word lists {(builtIn ? "present (encrypted, not read)" : "not found")}; ignore lists and monitored words from {settings.WorkingFilesFolder}");
            if (args.Contains("--options"))
            {
                // The options are saved only when the dialog closes with OK, but the exclusion
                // dialog opens after either answer.
                if (new OptionsDlg(settings).ShowDialog() == DialogResult.OK)
                    settings.SaveSettings();
                var exclude = new ExcludeDlg(projectFiles, settings, null);
                exclude.ShowDialog();
                // The lists' case is reset only when the exclusion dialog reports a change of
                // case.
                if (exclude.CaseChange)
                    projectFiles.SetCaseForNecessaryLists();
            }

            var server = new RichEditDocumentServer();
            // The extension is lower-cased first, so "Story.RTF" loads as RTF; any other extension
            // is read as plain text.
            server.LoadDocument(args[0], Path.GetExtension(args[0]).ToLower() == ".rtf" ? DocumentFormat.Rtf : DocumentFormat.PlainText);
            var docSettings = new DocSettings(projectFiles, settings);
            if (word)
            {
                docSettings.BreakDownWordParagraphs(new Microsoft.Office.Interop.Word.Document(server.Text).Paragraphs, server.Text);
            }
            else
            {
                // In this branch the three calls run in this order: set up, add the document's
                // paragraphs, then break them down.
                docSettings.InitDevExpress();
                docSettings.AddDevExpressParagraphs(server.Document.Paragraphs, server.Text, server, null);
                docSettings.BreakDownDevExpressParagraphs();
            }

            // Every value of IxteToScans is scanned, and ExtractNames runs on that same list
            // before the scanner is built over docSettings.
            var types = Enum.GetValues(typeof(IxteToScans)).Cast<IxteToScans>().ToList();
            docSettings.ExtractNames(types);

            var status = new ScanStatus();
            var steps = 0;
            var validator = new PunctuationValidator(settings);
            var scanner = new DocumentScanner(docSettings);
            scanner.Setup(settings, projectFiles, validator);
            // One counter serves both scanner and validator: each new section resets steps to 0,
            // each step adds 1, and each section's end prints steps beside status.Size, e.g. "12
            // of 12 done".
            Action newSection = () => steps = 0, progress = () => steps++;
            Action endSection = () => Console.WriteLine($"Scan {status.CurrentScan}: {status.ScanType}, {steps} of {status.Size} done");
            scanner.SetUpActions(newSection, progress, endSection);
            validator.SetUpActions(newSection, progress, endSection);
            // The word scans run before the punctuation check, and both report through the same
            // status object.
            scanner.RunScans(status, types);
            validator.ScanForPunctuationIssues(docSettings.TextSegments, status);

            // Scan types with no data list are skipped.
            foreach (var type in types.Where(t => scanner.GetDataList(t) != null))
            {
                Console.WriteLine($"{Environment.NewLine}{ReportHelper.GetReportTitle(type)} ({ReportHelper.GetReportColumnName(type)}, count, paragraphs):");
                foreach (var item in scanner.GetDataList(type).CSList)
                    Console.WriteLine($"  {item.Word1} | {item.DisplayCount} | {string.Join(", ", item.ParagraphList.Select(p => p.Position).Distinct())}");
            }

            Console.WriteLine($"{Environment.NewLine}{ReportHelper.GetReportTitle(IxteToScans.SentenceLength)} ({ReportHelper.GetReportColumnName(IxteToScans.SentenceLength)}, sentences):");
            foreach (var length in scanner.SentenceLengths)
                Console.WriteLine($"  {length.WordCount} | {length.Count}");

            Console.WriteLine($"{Environment.NewLine}{ReportHelper.GetReportTitle(IxteToScans.Punctuation)} ({ReportHelper.GetReportColumnName(IxteToScans.Punctuation)}, sentences):");
            foreach (var punctuation in validator.PunctuationResultsList)
                Console.WriteLine($"  {punctuation.DisplayType} | {punctuation.Count}");
            var first = validator.GetFirstResult();
            // DocumentProperties.None means no punctuation result was found, so no first example
            // is printed.
            if (first != DocumentProperties.None)
                Console.WriteLine($"  First: {first} in \"{validator.GetResultsList(first)[0].Text}\"");

            // A result list flattened to one row a place found, in the order of a grid sorted by word.
            var view = new GridView { DataSource = scanner.WordCounterList.CSList };
            // Word1 is sorted ascending so the flattened rows below follow the grid's order by
            // word.
            view.Columns.AddField(nameof(CountStruct.Word1)).SortOrder = ColumnSortOrder.Ascending;
            var hidden = new DatasourceHidden();
            hidden.Update(scanner.WordCounterList.CSList, view);
            Console.WriteLine($"{Environment.NewLine}{ReportHelper.GetReportTitle(IxteToScans.Words)}, one row a sentence:");
            foreach (var row in hidden.DSList)
                Console.WriteLine($"  {row.Value1} | {row.Value2}");
            return 0;
        }
    }
}
