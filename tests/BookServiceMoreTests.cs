using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Atomic.Api;
using AtomicBiz;
using AtomicBiz.View_Models;
using AtomicService.Implementation;
using AtomicService.Interface;
using Core.Common;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using Scribbler.Code.Interfaces;
using WebServices;
using Xunit;

namespace IxteTo.Tests
{
    // Part 003: find, word counts, charts, backup, export, outside programs, spelling and the sample
    // project, in projects made in temporary folders.
    public class BookServiceMoreTests
    {
        private static readonly BookService Service = new BookService();

        private static bool _stop;

        // The writer's editor saves the document's text.
        internal static TreeItemViewModel Write(TreeItemViewModel item, string text)
        {
            new RichEditDocumentServer { Text = text }.SaveDocument(Service.GetFileName(item), DocumentFormat.Rtf);
            return item;
        }

        private class ProgressView : IProgressView
        {
            public readonly List<SearchItemViewModel> Results = new List<SearchItemViewModel>();
            public int Progress;
            public bool StopAfterOne;

            public void SearchProgress() => _stop = StopAfterOne && ++Progress > 0;
            public void SearchResult(SearchItemViewModel result) => Results.Add(result);
        }

        [Fact]
        public void SearchReportsEachHitInItsParagraphAndStopsWhenAsked()
        {
            var root = BookServiceTests.NewProject();
            var scene = Write(Service.CreateDocument(ItemSection.Book, "Harbour", root.ID, 0), "Calm water.\nThe boats came in; the Boats left.");
            Write(Service.CreateNote(ItemSection.Fragments, "Idea", Service.GetAllItems(ItemSection.Fragments).Single().ID, 0), "More boats.");

            var view = new ProgressView();
            _stop = false;
            Service.PerformSearch("boats", true, view, ref _stop);
            Assert.Equal(new[] { (1, 4), (1, 23) }, view.Results.Select(r => (r.ParagraphId, r.StartInParagraph)));
            Assert.All(view.Results, r => Assert.Equal(scene.ID, r.TreeItem.ID));
            Assert.Equal("The boats came in; the Boats left.", view.Results[0].DisplayExtract);

            view = new ProgressView();
            Service.PerformSearch("boats", false, view, ref _stop);
            Assert.Equal(new[] { "Harbour", "Harbour", "Idea" }, view.Results.Select(r => r.TreeItem.Caption));

            view = new ProgressView { StopAfterOne = true };
            Service.PerformSearch("boats", false, view, ref _stop);
            Assert.Equal(2, view.Results.Count);

            Service.SaveFindInFilesHistory(new List<string> { "boats", "harbour" });
            Assert.Equal(new[] { "boats", "harbour" }, Service.GetFindInFilesHistory());
        }

        [Fact]
        public void DailyWordCountsAreKeptForTodayWithTheDayBefore()
        {
            var root = BookServiceTests.NewProject();
            var scene = Write(Service.CreateDocument(ItemSection.Book, "Scene", root.ID, 0), "One two three.\nFour five.");
            var note = Write(Service.CreateNote(ItemSection.Fragments, "Note", Service.GetAllItems(ItemSection.Fragments).Single().ID, 0), "Six seven.");
            Assert.Equal(24, Service.GetTotalWordCount(new[] { scene }).CharacterCount);

            Service.InsertDummyWordCountData();
            Assert.True(Service.SetDailyWordCounts(new[] { root, scene }, new[] { note }, "Voyage", false));
            Write(scene, "One.");
            Assert.True(Service.SetDailyWordCounts(new[] { root, scene }, new[] { note }, "Voyage Two", true));

            var stats = Service.GetDailyStats();
            Assert.Equal(31, stats.Count);
            Assert.Equal((DateTime.Today, 1L, 2L), (stats[0].Date, stats[0].DocWordCount, stats[0].FragmentsWordCount));
            Assert.Same(stats[1], stats[0].PreviousDay);
            Assert.Null(stats[30].PreviousDay);
            DailyStatsViewModel.Type = StatsType.Document;
            Assert.Equal(stats[1].DocWordCount - stats[2].DocWordCount, stats[1].WordCountInt);

            var atomicFile = new AtomicFile();
            atomicFile.Load(Path.Combine(Book.GetInstance().BookFolder, AtomicConst.AtomicFolderFile));
            Assert.Equal(("1", "Voyage Two"), (atomicFile.WordCount, atomicFile.Name));
            Assert.Single(Directory.GetFiles(Book.GetInstance().SceneBackupFolder, scene.ID + "_*.rtf"));
        }

        // The web services' stand-in on a free port, which the programs' setting points at; the updates
        // feed serves the updates file given.
        internal static WebServicesStandIn StartWebServices(out string address, string updates = null)
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            Environment.SetEnvironmentVariable(WebAddress.Setting, address);
            return new WebServicesStandIn(int.Parse(address.Split(':')[2]), updates);
        }

        // The outside program, a stand-in for xdg-open put first in the PATH, writes down what it opens.
        private static readonly string OpenedFile = FakeOpener();

        private static string FakeOpener()
        {
            var folder = ProjectTests.NewFolder();
            File.WriteAllText(Path.Combine(folder, "xdg-open"), $"#!/bin/sh\necho \"$1\" > \"{folder}/opened.txt\"\n");
            System.Diagnostics.Process.Start("chmod", $"+x \"{folder}/xdg-open\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
            return Path.Combine(folder, "opened.txt");
        }

        internal static string Opened()
        {
            for (var i = 0; i < 50 && !File.Exists(OpenedFile); i++)
                Thread.Sleep(100);
            var opened = File.ReadAllText(OpenedFile).Trim();
            File.Delete(OpenedFile);
            return opened;
        }

        [Fact]
        public void CurrentChartIsEditedShownOnTheServiceAndDeleted()
        {
            BookServiceTests.NewProject();
            Atomic.Api.Stats.ChartViewModel chart;
            using (StartWebServices(out var address))
            {
                Assert.False(Service.ActiveChartsExist());
                chart = Service.GetCurrentChart();
                Assert.Equal((DateTime.Now.Month, DateTime.Now.Year, DateTime.Now.Month == 11 ? 50000 : 20000), (chart.Month, chart.Year, chart.WordTarget));
                Assert.Equal(chart.UniqueId, Service.GetCurrentChart().UniqueId);

                chart.Title = "Spring push";
                chart.WordTarget = 30000;
                Assert.True(Service.UpdateChartDetails(chart));
                Assert.Equal(("Spring push", 30000), Service.GetAllCharts().Select(c => (c.Title, c.WordTarget)).Single());

                Assert.Equal(200, Service.OpenChart(chart).Status);
                var page = address + "/Writer/Charts/?chart=" + chart.UniqueId;
                Assert.Equal(page, Opened());
                Assert.Contains("a target of 30000 words", new WebClient().DownloadString(page));

                Assert.Equal(200, Service.DeleteChart(chart).Status);
                Assert.False(Service.ActiveChartsExist());
                var gone = Assert.Throws<WebException>(() => new WebClient().DownloadString(page));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)gone.Response).StatusCode);
            }

            // With the service out of reach the chart is not deleted.
            chart = Service.GetCurrentChart();
            var response = Service.DeleteChart(chart);
            Assert.Equal(400, response.Status);
            Assert.NotEmpty(response.Message);
            Assert.True(Service.ActiveChartsExist());
        }

        [Fact]
        public void BackupZipsTheProjectAtMostOnceADayWhenAutomated()
        {
            var root = BookServiceTests.NewProject();
            var scene = Write(Service.CreateDocument(ItemSection.Book, "Scene", root.ID, 0), "Calm sea.");
            var folder = ProjectTests.NewFolder();

            Assert.Empty(Service.BackupTo(folder, false, true));
            var zip = Service.BackupTo(folder, true, true);
            using (var archive = ZipFile.OpenRead(zip))
            {
                Assert.Contains($"Documents/{scene.ID}.rtf", archive.Entries.Select(e => e.FullName));
                Assert.Contains(".atomic/atomic.meta", archive.Entries.Select(e => e.FullName));
            }

            Thread.Sleep(1000);
            Assert.Empty(Service.BackupTo(folder, true, true));
            Assert.NotEmpty(Service.BackupTo(folder, false, true, false));
            Assert.Equal(2, Directory.GetFiles(folder, Path.GetFileName(Book.GetInstance().BookFolder) + " *.zip").Length);
        }

        [Fact]
        public void DocumentsAreExportedAsOneAndOneIsSavedAs()
        {
            var root = BookServiceTests.NewProject();
            var first = Write(Service.CreateDocument(ItemSection.Book, "First", root.ID, 0), "First part.");
            var text = Path.Combine(ProjectTests.NewFolder(), "second.txt");
            File.WriteAllText(text, "Second part.");
            var second = Service.ImportDocument(ItemSection.Book, text, root.ID);

            var export = Path.Combine(ProjectTests.NewFolder(), "Book.rtf");
            Assert.True(Service.SingleDocumentExport(export, new[] { root, first, second }));
            var server = new RichEditDocumentServer();
            server.LoadDocument(export, DocumentFormat.Rtf);
            Assert.Equal("First part.\nSecond part.", server.Text);

            var saved = Path.Combine(ProjectTests.NewFolder(), "First.txt");
            Assert.True(Service.SaveAs(saved, first));
            Assert.Equal("First part.", File.ReadAllText(saved));
            Assert.False(Service.SaveAs(Path.Combine(saved, "none", "First.txt"), first));
        }

        [Fact]
        public void AddedFileAndBookmarkAreOpenedOutsideTheProgram()
        {
            BookServiceTests.NewProject();
            var research = Service.GetAllItems(ItemSection.Research).Single().ID;
            var source = Path.Combine(ProjectTests.NewFolder(), "map.png");
            File.WriteAllText(source, "png");
            var file = Service.AddFile(ItemSection.Research, research, 0, source);
            var bookmark = Service.AddBookMark(ItemSection.Research, "Tides", research, 1, "https://tides.example/?a=1&b=2");

            Assert.True(Service.OpenExternalFile(file));
            Assert.Equal("png", File.ReadAllText(Opened()));
            Assert.True(Service.OpenExternalBookmark(bookmark));
            Assert.Equal("https://tides.example/?a=1&b=2", Opened());
        }

        [Fact]
        public void SpellCheckerChecksInTheProjectsLanguageWithTheUsersOwnWords()
        {
            File.WriteAllText(GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + "custom.dic", "Ixteto\n");
            using (var storage = new SharedDictionaryStorage())
            using (var checker = new SpellChecker())
            {
                Service.PreLoadDictionary(storage);
                Service.LoadCustomDictionary(storage, "en-GB", checker);
                Assert.Single(storage.Dictionaries);
                Assert.Equal(new[] { false, false, true, true }, new[] { "colour", "Ixteto", "color", "colur" }.Select(checker.IsMisspelledWord));

                Service.LoadCustomDictionary(storage, "en-US", checker);
                Assert.Equal(new[] { false, true }, new[] { "color", "colour" }.Select(checker.IsMisspelledWord));
            }
        }

        [Fact]
        public void SampleProjectIsSetUpOnTheFirstRunOnly()
        {
            File.Delete(GeneralHelper.GetOsFolder(OsFolders.AppDataAs) + AtomicConst.FirstOpenedSignalFile);
            Assert.True(Service.IsFirstTimeAppOpened());
            Service.SetUpSampleBook();
            Assert.False(Service.IsFirstTimeAppOpened());

            var sample = Service.GetRecentBooks().First();
            Assert.Equal(AtomicConst.SampleProjectFolder, sample.Name);
            Assert.Equal(VersionStatus.NoChange, Service.DoBookVersionCheckAndUpdate(sample.ScribblerFileName));
            Assert.True(Service.OpenBook(sample.ScribblerFileName));
            var data = Service.GetProjectData();
            Assert.Equal(new[] { AtomicConst.SampleProjectFolder, "Chapter One", "The Harbour", "The Storm" }, data.ContentTree.Select(i => i.Caption));
            Assert.True(Service.GetTotalWordCount(data.ContentTree.Concat(data.FragmentsTree).ToList()).WordCount > 30);
            Service.DeleteLockFile();
        }
    }
}
