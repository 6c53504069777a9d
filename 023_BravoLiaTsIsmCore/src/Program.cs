/*
 * Application entry point. It starts ISM in the background, configures WinForms rendering, and
 * then runs MainForm until it closes. MainForm receives a ModelInformation that records whether
 * ISM is installed.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.View;
using System;

using System.Windows.Forms;

using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using log4net;
using log4net.Core;
using Tekla.Structures.Catalogs;


namespace BravoLia.TsIsmCore
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            // ISM is started under the APPLICATIONNAME constant before any form exists.
            IsmEntryPoint.BackgroundStartup(TsIsmConstants.APPLICATIONNAME);

            Application.EnableVisualStyles();
            // WinForms requires this call before the first window is created, so it must stay
            // ahead of Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(new ModelInformation() { IsIsmInstalled = IsmEntryPoint.IsIsmInstalled() }));
        }
    }
}
