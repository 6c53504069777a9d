/*
 * Runs a single-instance Windows Forms window against an open Tekla Structures model. Main returns
 * at once if the named mutex already exists; otherwise it connects, ends the message loop when
 * Tekla Structures closes, runs the Attributes window and then disconnects. A failed connection or
 * any exception shows the same warning.
 */
using Tekla.Structures.Model;

namespace PlateBeamConverter
{
  using System;
  using System.Windows.Forms;

  using static PlateBeamConverter.PlateBeamConverterTools;

  using Tekla.Structures;
  using Tekla.Structures.Catalogs;
  using Tekla.Structures.Plugins;

  static class Program
  {
    /// <summary>
    /// only be running one application at a time.
    /// </summary>
    /// <returns>true if one instance is running</returns>
    static bool OnlyOneInstanceIsRunning()
    {
      bool IsTheOnlyOneRunning;
      try
      {
        // OpenExisting succeeds only when another process already created this mutex; otherwise it
        // throws and the catch creates it.
        System.Threading.Mutex mutex = System.Threading.Mutex.OpenExisting("PlateBeamConverter");
        IsTheOnlyOneRunning = false;
      }
      catch
      {
        // Created with initial ownership and kept in a static field so this process holds the name
        // while it runs.
        usingMyMutex = new System.Threading.Mutex(true, "PlateBeamConverter");
        IsTheOnlyOneRunning = true;
      }

      return IsTheOnlyOneRunning;
    }
    static System.Threading.Mutex usingMyMutex;



    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main()
    {
      if (!OnlyOneInstanceIsRunning())
      {
        return;
      }

      try
      {
        // there is a valid connection
        if (Tekla.Structures.TeklaStructures.Connect())
        {
          EventHandler onConnectionLost = null;
          onConnectionLost = (param0, param1) => Application.Exit();

          // Closing Tekla Structures exits the application rather than leaving the window without
          // a connection.
          TeklaStructures.Closed += onConnectionLost;

          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          try
          {
            var window = new Attributes();
            window.Show();

            Application.Run(window);
          }
          finally
          {
            TeklaStructures.Disconnect();
          }
        }
        else
        {
          MessageBox.Show("Please open Tekla Structures and a model!", "Open Tekla Structures", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
      catch
      {
        MessageBox.Show("Please open Tekla Structures and a model!", "Open Tekla Structures", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
  }
}
