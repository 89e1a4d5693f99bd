/*
 * Starts the writer: the app settings give the editors their autocorrect options and zoom, and the
 * main window opens the project named on the command line, else the most recent one (on the very
 * first run the sample project).
 */
using AtomicService.Implementation;
using AtomicService.Packages;
using Core.Common;
using Scribbler.Code;
using Scribbler.Forms;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Scribbler
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Config.AppplicationType = AppType.AtomicScribbler;
            AutoMapperConfiguration.Initialise();
            var appSettings = new SettingsService().LoadAppSettings();
            WordProcessorHelper.SmartQuotes = appSettings.SmartQuotes;
            WordProcessorHelper.EmDashes = appSettings.EmDashes;
            WordProcessorHelper.Ellipses = appSettings.Ellipses;
            WordProcessorHelper.ZoomFactor = appSettings.DocumentZoomFactor;

            var bookService = new BookService();
            var atomicFile = args.FirstOrDefault();
            if (atomicFile == null)
            {
                if (bookService.IsFirstTimeAppOpened())
                    bookService.SetUpSampleBook();
                atomicFile = bookService.GetRecentBooks().FirstOrDefault()?.ScribblerFileName;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ScribblerForm(appSettings, atomicFile));
        }
    }
}
