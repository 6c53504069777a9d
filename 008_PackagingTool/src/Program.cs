/*
 * Connects to a running Tekla Structures, then runs a single-instance Windows Forms application
 * whose main form is owned by the Tekla main window. Closing Tekla exits the application. The
 * connection is released in a finally block whether Run returns or throws. A failed or throwing
 * connection shows a warning asking the user to open Tekla Structures and the model.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using Tekla.Structures;

namespace PackagingTool
{
    class Program : WindowsFormsApplicationBase
    {
        #region Construction

        public Program()
            : base()
        {
            // A second launch is handed to the running instance, which raises
            // OnStartupNextInstance there.
            this.IsSingleInstance = true;
            this.EnableVisualStyles = true;
        }

        #endregion

        #region Protected Methods

        protected override void OnCreateMainForm()
        {
            this.MainForm = new MainForm();
            // Showing the form with Tekla's main window as owner keeps it above that window.
            this.MainForm.Show(TeklaStructures.MainWindow);
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            eventArgs.BringToForeground = true;
            base.OnStartupNextInstance(eventArgs);
        }
        #endregion

        [STAThread]
        public static void Main(string[] args)
        {
            try
            {
                if (TeklaStructures.Connect())
                {
                    TeklaStructures.Closed += new EventHandler((sender, eventArgs) =>
                    {
                        // Application.Exit ends the message loop, so Run returns and the finally
                        // block disconnects.
                        Application.Exit();
                    });

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    try
                    {
                        Program program = new Program();
                        program.Run(args);
                    }
                    finally
                    {
                        TeklaStructures.Disconnect();
                    }
                }
                else
                {
                    MessageBox.Show("Please open Tekla Structures and the model!", "Open Tekla Structures", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch
            {
                // Exceptions thrown by the running application also land here after Disconnect and
                // show this same message.
                MessageBox.Show("Please open Tekla Structures and the model!", "Open Tekla Structures", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
