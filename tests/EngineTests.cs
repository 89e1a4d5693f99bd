/*
 * Runs the checks engine end to end on short texts and checks what each scan reports. The private
 * helpers form one pipeline: NewSettings sets the app type and builds settings, LoadedFiles loads
 * the word lists, Read turns the text into paragraphs and sentences through a rich-edit document
 * server, Scan runs every scan on that, and Found formats one scan's results as word:count in list
 * order, so the assertions check order as well as counts. Within a test the settings and files
 * objects are reused between scans, so a change to them shows in later scans.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Common;
using Core.Engine;
using Core.Engine.Helpers;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using Xunit;

namespace IxteTo.Tests
{
    // The checks engine, run as its example runs it (DocSettings, DocumentScanner,
    // PunctuationValidator) on texts written here.
    public class EngineTests
    {
        private static readonly List<IxteToScans> AllScans = Enum.GetValues(typeof(IxteToScans)).Cast<IxteToScans>().ToList();

        /// <summary>
        /// Two paragraphs split at the newline, four sentences. Counted regardless of case, "the"
        /// occurs 2, 2, 2 and 1 times, 7 in all, and "mill" once in each of the first three, 3;
        /// every other word occurs at most twice. The sentences have 7, 10, 10 and 7 words, the
        /// lone dash not counted.
        /// </summary>
        private const string Mill = "The old mill stood by the river. The old mill was quiet — and the river was slow.\n" +
                                    "Then Jane Doe met the FBI agent at the mill. Later the FBI agent thanked Jane Doe.";

        private static EngineSettings NewSettings()
        {
            Config.AppplicationType = AppType.AtomicScribbler;
            return new EngineSettings();
        }

        private static ProjectFiles LoadedFiles(EngineSettings settings)
        {
            var files = new ProjectFiles();
            files.Setup(settings);
            files.LoadFiles(true);
            return files;
        }

        private static DocSettings Read(string text, ProjectFiles files, EngineSettings settings)
        {
            var server = new RichEditDocumentServer { Text = text };
            var doc = new DocSettings(files, settings);
            doc.InitDevExpress();
            doc.AddDevExpressParagraphs(server.Document.Paragraphs, text, server, null);
            doc.BreakDownDevExpressParagraphs();
            doc.ExtractNames(AllScans);
            return doc;
        }

        private static DocumentScanner Scan(string text, ProjectFiles files, EngineSettings settings)
        {
            var scanner = new DocumentScanner(Read(text, files, settings));
            scanner.Setup(settings, files, new PunctuationValidator(settings));
            scanner.SetUpActions(() => { }, () => { }, () => { });
            scanner.RunScans(new ScanStatus(), AllScans);
            return scanner;
        }

        private static string[] Found(DocumentScanner scanner, IxteToScans type) =>
            scanner.GetDataList(type).CSList.Select(c => $"{c.Word1}:{c.Count}").ToArray();

        [Fact]
        public void TextChecksFindRepeatsStartersLengthsNamesAndAcronyms()
        {
            var settings = NewSettings();
            // Only words seen at least three times are reported; from the text above that leaves
            // the:7 and mill:3, the higher count first.
            settings.WordOcc = 3;
            var files = LoadedFiles(settings);
            // Added to the loaded list in memory only, so they reach this scan but no file.
            files.MonitoredWords.AddRange(new[] { "river", "he" });

            var scanner = Scan(Mill, files, settings);

            Assert.Equal(new[] { "the:7", "mill:3" }, Found(scanner, IxteToScans.Words));
            // Phrases are reported lower-cased, while sentence starters keep the case they were
            // written in.
            Assert.Equal(new[] { "the old mill:2", "the fbi agent:2" }, Found(scanner, IxteToScans.Phrases));
            // Whole words only: "he" is not found inside "the" or "Then"; a dash standing alone is no word.
            Assert.Equal(new[] { "river:2" }, Found(scanner, IxteToScans.Monitered));
            Assert.Equal(new[] { "The old mill:2" }, Found(scanner, IxteToScans.SentenceStarter));
            Assert.Equal(new[] { "10:2", "7:2" }, scanner.SentenceLengths.Select(l => $"{l.WordCount}:{l.Count}"));
            Assert.Equal(new[] { "Jane Doe:2" }, Found(scanner, IxteToScans.ProperNouns));
            Assert.Equal(new[] { "FBI:2" }, Found(scanner, IxteToScans.Acronyms));
            // The where-found of a result: its paragraph and sentence.
            var agent = scanner.GetDataList(IxteToScans.Phrases).CSList[1].ParagraphList;
            // Position is compared as text; both places the phrase was found are in the second
            // paragraph.
            Assert.Equal(new[] { "2" }, agent.Select(p => p.Position).Distinct());
            Assert.Equal("Later the FBI agent thanked Jane Doe.", agent[1].Fragment);
            // A shorter starter is trimmed only as a whole-word part of a longer one seen as often.
            Assert.Equal(new[] { "A:2", "The NASA:2" }, Found(Scan("A dog ran. A cat sat. The NASA team left. The NASA crew came.", files, settings), IxteToScans.SentenceStarter));
        }

        [Fact]
        public void RepeatedPhrasesKeepTheirLengthRangeAndDropOverlapsWithI()
        {
            var settings = NewSettings();
            var files = LoadedFiles(settings);
            const string text = "I said no to him. I said no to her.";

            // "i said no" and "said no to" lie inside "i said no to", seen as often.
            Assert.Equal(new[] { "I said no to:2" }, Found(Scan(text, files, settings), IxteToScans.Phrases));

            settings.PhraseEnd = 3;
            Assert.Equal(new[] { "I said no:2", "said no to:2" }, Found(Scan(text, files, settings), IxteToScans.Phrases).OrderBy(p => p, StringComparer.Ordinal));
        }

        [Fact]
        public void SentencesSplitAtEndMarksButNotAfterTitlesAndKeepTheirQuotes()
        {
            var settings = NewSettings();
            var files = LoadedFiles(settings);
            const string text = "Mr. Smith came home. Was it late? It was! “Come in. Sit down,” she said. “Thank you.” The door closed.";
            // The expected split keeps the period of "Mr." and the period inside the quotes within
            // their sentences, and keeps a closing quote with the sentence it ends.
            var expected = new[] { "Mr. Smith came home.", "Was it late?", "It was!", "“Come in. Sit down,” she said.", "“Thank you.”", "The door closed." };

            var doc = Read(text, files, settings);
            Assert.Equal(expected, doc.TextSegments.Single().Sentences.Select(s => s.TheSentence));
            var quoted = doc.TextSegments[0].Sentences[3];
            // The dialog is cut at the period inside the quotes, with the end marks and the comma
            // left off; the words outside the quotes are prose.
            Assert.Equal(new[] { "Come in", "Sit down" }, quoted.DialogFragments);
            Assert.Equal(new[] { "she said" }, quoted.ProseFragments);
            Assert.Equal("Mr. Smith came home.", doc.AllSentences[0].TheSentence);
            // After a closing smart quote that ends a sentence, a capital starts a sentence, not a name.
            Assert.Empty(doc.ProperNouns);

            var word = new DocSettings(files, settings);
            // The Word interop path gives the same split; the added "Next." line makes a second
            // paragraph, whose Position is 2, counting from 1.
            word.BreakDownWordParagraphs(new Microsoft.Office.Interop.Word.Document(text + "\nNext.").Paragraphs, text);
            Assert.Equal(expected, word.TextSegments[0].Sentences.Select(s => s.TheSentence));
            Assert.Equal(2, word.TextSegments[1].Paragraph.Position);
            // Dialog with no closing quote runs on to the end of the paragraph, and is searched to its edges.
            var open = Read("He called, “Wait for me. I am coming", files, settings).TextSegments[0];
            Assert.Equal(new[] { "Wait for me", "I am coming" }, open.Sentences.Single().DialogFragments);
            // The lower-case "wait" is found in text that starts "Wait", so case does not stop the
            // match.
            Assert.True(open.Contains("wait", new DataList()));
        }

        [Fact]
        public void IgnoreListsSavedForTheScansRemoveTheirResults()
        {
            var settings = NewSettings();
            var saved = new[] { IxteToScans.Words, IxteToScans.Phrases, IxteToScans.ProperNouns, IxteToScans.Acronyms, IxteToScans.SentenceStarter };
            var writer = LoadedFiles(settings);
            try
            {
                // SaveList writes ignore files into the working folder; the scan below uses a
                // freshly loaded ProjectFiles, so the ignores come from these saved files.
                writer.SaveList(IxteToScans.Words, new List<string> { "The" });
                writer.SaveList(IxteToScans.Phrases, new List<string> { "The old mill" });
                writer.SaveList(IxteToScans.ProperNouns, new List<string> { "jane doe" });
                writer.SaveList(IxteToScans.Acronyms, new List<string> { "fbi" });
                writer.SaveList(IxteToScans.SentenceStarter, new List<string> { "The old mill" });
                settings.WordOcc = 3;

                var scanner = Scan(Mill, LoadedFiles(settings), settings);
                // Ignores match across case: "The" removes the:7, and the lower-case names and
                // acronym entries remove their capitalised results.
                Assert.Equal(new[] { "mill:3" }, Found(scanner, IxteToScans.Words));
                Assert.Equal(new[] { "the fbi agent:2" }, Found(scanner, IxteToScans.Phrases));
                Assert.Empty(Found(scanner, IxteToScans.ProperNouns));
                Assert.Empty(Found(scanner, IxteToScans.Acronyms));
                // With "The old mill" ignored, the shorter starter "The old", seen as often, is
                // reported in its place.
                Assert.Equal(new[] { "The old:2" }, Found(scanner, IxteToScans.SentenceStarter));

                // With WordList off the ignore list for words is not applied and the:7 is back,
                // though its file is still on disk.
                settings.WordList = false;
                Assert.Equal(new[] { "the:7", "mill:3" }, Found(Scan(Mill, LoadedFiles(settings), settings), IxteToScans.Words));
            }
            finally
            {
                foreach (var scan in saved)
                    File.Delete(settings.WorkingFilesFolder + writer.GetFileForList(scan));
            }
        }

        [Fact]
        public void ListBasedChecksFindTheirListsWordsUnlessIgnored()
        {
            var settings = NewSettings();
            var files = LoadedFiles(settings);
            // The built-in lists are encrypted and stay unread: the lists are given here.
            files.Adverbs.Add("slowly");
            // One pair given one way round is reported for both words, each with the other in
            // brackets.
            files.HomonymsList.Add(new DualValueObj { Value1 = "their", Value2 = "there" });
            const string text = "He walked slowly. She ran slowly and their dog ran there.";

            var scanner = Scan(text, files, settings);
            Assert.Equal(new[] { "slowly:2" }, Found(scanner, IxteToScans.Adverbs));
            Assert.Equal(new[] { "their (there)", "there (their)" }, scanner.GetDataList(IxteToScans.Homonym).CSList.Select(c => c.JoinedWords));

            files.IgAdverbs.Add("slowly");
            Assert.Empty(Found(Scan(text, files, settings), IxteToScans.Adverbs));
        }

        [Fact]
        public void PunctuationCategoriesHaveCaptionsCountsAndAFirstResult()
        {
            var settings = NewSettings();
            // The text holds one of each issue: curly quotes, an em dash, a semicolon, a double
            // space, a space before a period and an exclamation mark; the six categories come back
            // in this order, each counted once.
            var doc = Read("“Wait—stop,” she said; the  dog sat . It ran!", LoadedFiles(settings), settings);
            var validator = new PunctuationValidator(settings);

            validator.ScanForPunctuationIssues(doc.TextSegments, new ScanStatus());

            Assert.Equal(new[] { "Curly quotes:1", "Two or more spaces:1", "Em dashes:1", "Exclamation marks:1", "Semicolons:1", "Space before punctuation:1" },
                validator.PunctuationResultsList.Select(p => $"{p.DisplayType}:{p.Count}"));
            Assert.Equal(DocumentProperties.CurlyQuotes, validator.GetFirstResult());
            Assert.Equal("It ran!", validator.GetResultsList(DocumentProperties.ExclamationMark).Single().Text);
            // The result's sentence is shown in RTF as it was written.
            var quoted = validator.GetResultsList(DocumentProperties.CurlyQuotes).Single();
            // DisplayFragment is RTF; loaded into a rich text box, its plain text, trimmed, equals
            // the result's Text.
            using (var box = new System.Windows.Forms.RichTextBox { Rtf = quoted.DisplayFragment })
                Assert.Equal(quoted.Text, box.Text.Trim());
        }

        [Fact]
        public void ResultHelpersGiveReportTitlesAndOneGridRowASentence()
        {
            Assert.Equal("Repeated Words", ReportHelper.GetReportTitle(IxteToScans.Words));
            Assert.Equal("Possible Misused Word", ReportHelper.GetReportColumnName(IxteToScans.Homonym));
            Assert.Equal("Foreign Words & Phrases", ReportHelper.GetReportTitle(IxteToScans.Foreign));
            // A scanner with no document still answers GetDataList; scans whose data list is null
            // are left out of the title check.
            var scanner = new DocumentScanner(null);
            Assert.All(AllScans.Where(t => scanner.GetDataList(t) != null), t => Assert.NotEmpty(ReportHelper.GetReportTitle(t)));

            var settings = NewSettings();
            settings.WordOcc = 3;
            var words = Scan(Mill, LoadedFiles(settings), settings).WordCounterList.CSList;
            var view = new GridView { DataSource = words };
            view.Columns.AddField(nameof(CountStruct.Word1)).SortOrder = ColumnSortOrder.Ascending;
            var hidden = new DatasourceHidden();
            // Update gives one row per sentence a word was found in: mill is in three sentences
            // and "the" in all four, 7 rows. Sorted by word, the mill rows come first, the first
            // pairing mill with its first sentence, and the rows for "the" come last.
            hidden.Update(words, view);
            Assert.Equal(7, hidden.DSList.Count);
            Assert.Equal("mill The old mill stood by the river.", $"{hidden.DSList[0].Value1} {hidden.DSList[0].Value2}");
            Assert.Equal("the", hidden.DSList[6].Value1);
        }
    }
}
