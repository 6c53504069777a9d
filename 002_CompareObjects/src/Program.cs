namespace CompareObjects
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using BraceDimensions.Tools;
    using CompareObjects.UI;
    using Tekla.Structures;

    internal static class Program
    {
        /// <summary>
        /// Connects to the running host, sends the trace to the log (and so to the status bar) and
        /// shows the main window.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            if (!TeklaStructures.Connect())
            {
                return;
            }

            Trace.Listeners.Add(LogListener.Instance);
            Application.EnableVisualStyles();
            Application.Run(new DiaMain());
        }
    }
}
