/*
 * Starts the standalone Windows Forms application by clearing IsPlugin, then running an Attributes
 * form until it closes.
 */
using System;
using System.Windows.Forms;

namespace PlatesFromBuiltUpSection
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            IsPlugin = false; 
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Attributes());
        }

        /// <summary>
        /// Defaults to true; in this code only Main sets it to false.
        /// </summary>
        public static bool IsPlugin = true;
    }
}
