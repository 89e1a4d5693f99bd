/*
 * Starts the desktop program. It sets the application type and the AutoMapper mappings before any
 * form runs, then runs ProjectsForm as the main window.
 */
using AtomicScribbler.Forms;
using AtomicService.Packages;
using Core.Common;
using System;
using System.Windows.Forms;

namespace AtomicScribbler
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Config.AppplicationType = AppType.AtomicScribbler;
            AutoMapperConfiguration.Initialise();
            Application.EnableVisualStyles();
            Application.Run(new ProjectsForm());
        }
    }
}
